/*
 * Breaks a hit object into spawned debris. A trigger contact stores the other collider's transform
 * as the aim. Then preDestruction sprays copies of particleSet[0], spawns piece groups chosen by
 * the clone's name and destroys this object. For a ship part at zero health or less,
 * shipDestruction follows with the ship set. destruction and DustSpawn take their inputs from the
 * shared fields particleCount, spread, particleSet and direction, so each group sets those fields
 * right before its call.
 */
using UnityEngine;

[System.Serializable]
public class particleDestroy : MonoBehaviour {
        public GameObject PlayerObject;
        private player playerScript;
        /// <summary>
        /// arrayLocation 8 draws indices 7 to 9, so each set needs ten filled entries.
        /// </summary>
        public GameObject[] objectParticles = new GameObject[10];
        public GameObject[] shipParticles = new GameObject[10];
        System.Random rand;
        GameObject[] particleSet;
        Transform direction;
        int spread;
        int particleCount;

        public particleDestroy()
        {
                // Asteroid debris is the default set. shipDestruction switches particleSet to the
                // ship set.
                particleSet = objectParticles;
        }

        // The engine fills objectParticles after the constructor, so the default set is taken
        // again once it is there.
        void Awake () {
                particleSet = objectParticles;
        }

        // Use this for initialization
        void Start () {
                playerScript = (player)PlayerObject.GetComponent (typeof(player));
        }
	
        public void OnTriggerEnter2D(Collider2D collider)
        {
                // Must come first, because DustSpawn and every spread group aim along this
                // transform's z rotation.
                direction = collider.transform;

                // Time.time counts seconds since play began, so for the first five seconds
                // touching foundryRing1 removes the object with no debris.
                if (collider.gameObject.name == "foundryRing1")
                        if (Time.time > 5)
                                preDestruction ();
                        else
                                Destroy (this.gameObject);

                if (collider.gameObject.tag == "Projectile") {
                        preDestruction ();
                }

                if (collider.gameObject.tag == "shipPart") {
                        preDestruction ();
                        // Destroy in preDestruction only takes effect at the end of the frame, so
                        // shipDestruction still spawns at this position.
                        if (player.currentHealth <= 0) {
                                shipDestruction ();
                        }
                }
        }

        public void preDestruction()
        {
                DustSpawn (50);
                // Unity appends (Clone) to instantiated copies, so only those match. Integer
                // Random.Range excludes its upper bound, and destruction spawns particleCount + 1
                // objects, so Range(2, 8) gives 3 to 8 pieces from indices 1 to 3.
                if (this.name == "smallAsteroid(Clone)") {
                        particleCount = Random.Range (2, 8);
                        spread = 0;
                        destruction (2);
                }

                if (this.name == "mediumAsteroid(Clone)") {
                        particleCount = Random.Range (2, 4);
                        spread = 40;
                        destruction (2);
                    
                        particleCount = Random.Range (2, 4);
                        spread = 0;
                        destruction (5);
                }

                // Three groups: indices 1 to 3 within 40 degrees of the aim, 4 to 6 within 90, and
                // 7 to 9 at any angle.
                if (this.name == "largeAsteroid(Clone)") {
                        particleCount = Random.Range (2, 4);
                        spread = 40;
                        destruction (2);

                        particleCount = Random.Range (1, 3);
                        spread = 90;
                        destruction (5);

                        particleCount = Random.Range (1, 3);
                        spread = 0;
                        destruction (8);
                }

                if (this.name == "asteroidPiece1(Clone)") {
                        particleCount = Random.Range (1, 4);
                        spread = 35;
                        destruction (2);
                }

                if (this.name == "asteroidPiece2(Clone)") {
                        particleCount = Random.Range (1, 4);
                        spread = 35;
                        destruction (2);
                }

                if (this.name == "asteroidPiece3(Clone)") {
                        particleCount = Random.Range (1, 4);
                        spread = 35;
                        destruction (2);
                }

                if (this.name == "asteroidPieceLarge1(Clone)") {
                        spread = 0;
                        particleCount = Random.Range (2, 6);
                        destruction (2);

                        spread = 35;
                        particleCount = Random.Range (1, 3);
                        destruction (5);
                }

                if (this.name == "asteroidPieceLarge2(Clone)") {
                        spread = 0;
                        particleCount = Random.Range (2, 6);
                        destruction (2);

                        spread = 35;
                        particleCount = Random.Range (1, 3);
                        destruction (5);
                }

                if (this.name == "asteroidPieceLarge3(Clone)") {
                        spread = 0;
                        particleCount = Random.Range (2, 6);
                        destruction (2);

                        spread = 35;
                        particleCount = Random.Range (1, 3);
                        destruction (5);
                }

                Destroy (this.gameObject);
        }

        void shipDestruction()
        {
                // Nothing in this class switches particleSet back, so any later spawn from this
                // object also uses the ship set.
                particleSet = shipParticles;
                spread = 0;

                // With spread 0 and arrayLocation 0, index stays 0, so this spawns 201 copies of
                // shipParticles[0] at random angles.
                particleCount = 200;
                destruction (0);

                // Each later group rolls 0 to 49, so it spawns 1 to 50 copies, from indices 1 to
                // 3, 4 to 6 and 7 to 9 in turn.
                particleCount = Random.Range (0, 50);
                destruction (2);

                particleCount = Random.Range (0, 50);
                destruction (5);

                particleCount = Random.Range (0, 50);

                destruction (8);
        }

        void destruction(int arrayLocation){
		int index = 0;
                // Spread 0 gives full-circle angles. arrayLocation 0 keeps index at 0, and any
                // other value picks from arrayLocation - 1 to arrayLocation + 1. The >= 0 test
                // runs the loop particleCount + 1 times and leaves particleCount at -1.
                if (spread == 0) {
                        while (particleCount >= 0) {
                                if (arrayLocation != 0)
                                        index = Random.Range (arrayLocation - 1, arrayLocation + 2);

                                Instantiate (particleSet [index], this.transform.position,
				                        Quaternion.Euler (0, 0, Random.Range (0f, 360f)));

                                particleCount--;
                        }
                } else {
                        // Each piece heads along direction's z angle plus an offset from -spread
                        // to spread - 1, so spread 40 on a 90 degree aim gives 50 to 129 degrees.
                        while (particleCount >= 0) {
                                index = Random.Range (arrayLocation - 1, arrayLocation + 2);

                                Instantiate (particleSet [index], this.transform.position,
				                        Quaternion.Euler (0, 0, 
				                        direction.rotation.eulerAngles.z + Random.Range (-spread, spread)));

                                particleCount--;
                        }
                }
        }

    void DustSpawn(int dustCount)
    {
            // Runs dustCount + 1 times and decrements before use, so the angle window narrows as
            // it goes. With 50, the first copy may stray up to 49 degrees from direction and later
            // ones less.
            while (dustCount >= 0)
            {
                dustCount--;

                    Instantiate (particleSet [0], this.transform.position,
                                Quaternion.Euler (0, 0,
                direction.rotation.eulerAngles.z + Random.Range (-dustCount, dustCount)));
            }
    }
}
