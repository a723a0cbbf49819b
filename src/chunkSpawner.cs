/*
 * Keeps a square band of world space around this object stocked with stars and asteroids. Start
 * centres the band, stored in player.spawnRangeX and player.spawnRangeY, on the player and fills
 * it with two Spawn(3) calls. Each frame, Update checks whether this object has come within 5
 * units of a band edge. If so, it spawns a strip just beyond that edge and shifts the band by
 * spawnRange. The state field tells Spawn which side to use, so it must be set before each call.
 */
using UnityEngine;

[System.Serializable]
public class chunkSpawner : MonoBehaviour
{
    public GameObject PlayerObject;
    private player playerScript;
    public static float spawnRange = 20;
    public GameObject AsteroidParent;
    public GameObject StarParent;
    public GameObject[] Stars = new GameObject[2];
    public GameObject[] Asteroids = new GameObject[3];
    int state;
    Vector3 spawnPosition;
    System.Random rand;
    // Start is called before the first frame update
    void Start()
    {
        playerScript = (player)PlayerObject.GetComponent(typeof(player));
        player.spawnRangeX = new Vector2(PlayerObject.transform.position.x - spawnRange, PlayerObject.transform.position.x + spawnRange);
        player.spawnRangeY = new Vector2(PlayerObject.transform.position.y - spawnRange, PlayerObject.transform.position.y + spawnRange);
        Spawn(3);
        Spawn(3);
    }

    // Update is called once per frame
    void Update()
    {
        // Spawn runs before the band moves, so the strip uses the old edge. With band x (0, 40),
        // reaching 35 sets state 1 and places objects at x 40 to 60. The band then becomes (20,
        // 60) and covers that strip.
        if(transform.position.x >= player.spawnRangeX.y - 5)
        {
            state = 1;
            Spawn(0);
            player.spawnRangeX.x = player.spawnRangeX.x + spawnRange;
            player.spawnRangeX.y = player.spawnRangeX.y + spawnRange;
        }
        if (transform.position.x <= player.spawnRangeX.x + 5)
        {
            state = 0;
            Spawn(0);
            player.spawnRangeX.x = player.spawnRangeX.x - spawnRange;
            player.spawnRangeX.y = player.spawnRangeX.y - spawnRange;
        }
        if (transform.position.y >= player.spawnRangeY.y - 5)
        {
            state = 1;
            Spawn(1);
            player.spawnRangeY.x = player.spawnRangeY.x + spawnRange;
            player.spawnRangeY.y = player.spawnRangeY.y + spawnRange;
        }
        if (transform.position.y <= player.spawnRangeY.x + 5)
        {
            state = 0;
            Spawn(1);
            player.spawnRangeY.x = player.spawnRangeY.x - spawnRange;
            player.spawnRangeY.y = player.spawnRangeY.y - spawnRange;
        }
    }

    // COORDINATE CHANGES FOR SPAWN DIRECTION
    public void Spawn(int direction)
    {
        int randomObject;
        // With spawnRange 20 this gives 200 stars and 40 asteroids. The loop runs 200 times, and
        // in the first 40 passes an asteroid shares the star's position.
        int starsLeft = (int)(spawnRange * 10);
        int asteroidsLeft = (int)(spawnRange * 2);
        // This lets every despawnRange object outside the band destroy itself; player.Update
        // clears the flag again.
        player.despawn = 1;
        while(starsLeft > 0 || asteroidsLeft > 0)
        {
            if (direction == 1)
            {
                if(state == 0) spawnPosition = new Vector3(transform.position.x + (Random.Range(spawnRange, -spawnRange)), player.spawnRangeY.x - Random.Range(0, (spawnRange)), 0);
                if (state == 1) spawnPosition = new Vector3(transform.position.x + (Random.Range(spawnRange, -spawnRange)), player.spawnRangeY.y + Random.Range(0, (spawnRange)), 0);
            }
            if (direction == 0)
            {
                if(state == 0) spawnPosition = new Vector3(player.spawnRangeX.x - Random.Range(0, (spawnRange)), transform.position.y + (Random.Range(spawnRange, -spawnRange)), 0);
                if (state == 1) spawnPosition = new Vector3(player.spawnRangeX.y + Random.Range(0, (spawnRange)), transform.position.y + (Random.Range(spawnRange, -spawnRange)), 0);
            }
            // Direction 3 ignores state and scatters objects within spawnRange of this object on
            // both axes, as used for the initial fill.
            if (direction == 3)
            {
                spawnPosition = new Vector3(transform.position.x + (Random.Range(-spawnRange, spawnRange)), transform.position.y + (Random.Range(spawnRange, -spawnRange)), 0);
            }
            if (starsLeft > 0)
            {
                // The integer overload excludes its maximum, so this picks prefab 0 or 1.
                randomObject = Random.Range(0, 2);
                Instantiate(Stars[randomObject], spawnPosition, Quaternion.Euler(0, 0, Random.Range(0, 360)), StarParent.transform);
                starsLeft--;
            }
            if(asteroidsLeft > 0)
            {
                // Values 0 to 5 give the first asteroid prefab, 6 and 7 the second, and 8 or more
                // the third: about 60, 20 and 20 percent.
                randomObject = (int)Random.Range(0f, 10f);
                if (randomObject <= 5) randomObject = 0;
                if (randomObject < 8 && randomObject > 5) randomObject = 1;
                if (randomObject >= 8) randomObject = 2;
                Instantiate(Asteroids[randomObject], spawnPosition, Quaternion.Euler(0, 0, Random.Range(0, 360)), AsteroidParent.transform);
                asteroidsLeft--;
            }
        }

    }
}
