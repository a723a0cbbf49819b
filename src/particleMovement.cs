/*
 * Launches each freshly spawned particle on Start with a random push along its own up axis, so the
 * rotation the spawner chose sets its heading, plus a random spin, both scaled by tag. Tags that
 * get a lifetime schedule their own removal after that many seconds.
 */
using UnityEngine;

[System.Serializable]
public class particleMovement : MonoBehaviour {
        public Rigidbody2D RB;
        System.Random rand;
        // Use this for initialization
        void Start () {
                int lifetime = 0;

                if (this.tag == "asteroidParticle") {
                        RB.AddForce (transform.up * Random.Range (20f, 40f));
                        RB.AddTorque (Random.Range (-200f, 200f));
                }

                if (this.tag == "shipParticle") {
                        RB.AddForce (transform.up * Random.Range (30f, 60f));
                        RB.AddTorque (Random.Range (-50f, 50f));
                        // The cast truncates, so lifetimes are whole seconds: mostly 1 to 4 here.
                        // The 1 to 1.5 roll below always yields 1.
                        lifetime = (int)Random.Range (1f, 5f);
                }

                if (this.tag == "weaponParticle") {
                        RB.AddForce (transform.up * Random.Range (10f, 50f));
                        lifetime = (int)Random.Range (1f, 1.5f);
                }

                if (this.tag == "particleDust") {
                        RB.AddForce (transform.up * Random.Range (5f, 25f));
                        RB.AddTorque (Random.Range (-300f, 300f));
                        lifetime = (int)Random.Range (2f, 5f);
                }

                if (this.tag == "particleDustLarge") {
                        RB.AddForce (transform.up * Random.Range (5f, 25f));
                        RB.AddTorque (Random.Range (-300f, 300f));
                        lifetime = (int)Random.Range (2f, 3f);
                }

                // Asteroid particles and ore keep lifetime 0, so they are never timed out here.
                if (this.tag == "Ore") {
                        RB.AddForce (transform.up * Random.Range (5f, 20f));
                        RB.AddTorque (Random.Range (-3f, 3f));
                }

                if (lifetime > 0)
                        Destroy (this.gameObject, lifetime);
        }

}
