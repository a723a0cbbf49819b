/*
 * Scales the status bars each frame from player's static values, with a fixed full width per bar.
 * It also runs the energy and missile reload timers, whose finished state is published in the
 * static energyReloaded and missileReloaded fields.
 */
using UnityEngine;

[System.Serializable]
public class statusBarScale : MonoBehaviour
{
    public GameObject PlayerObject;
    private player playerScript;
    public GameObject cargoStatusBar;
    public GameObject healthStatusBar;
    public GameObject energyStatusBar;
    public GameObject missileStatusBar;
    public GameObject hullStatusBar;
    public GameObject shieldStatusBar;
    public static int energyReloaded;
    public static int missileReloaded;
    int energyReload = 2;
    int missileReload = 3;
    float energyTime = 0;
    float missileTime = 0;
    float scaleFactor = 0;

    // Start is called before the first frame update
    void Start()
    {
        playerScript = (player)PlayerObject.GetComponent(typeof(player));
    }

    // Update is called once per frame
    void Update()
    {
        //MAIN STATUS BARS UPDATE
        scaleFactor = (float)player.heldOre / player.totalCargo * 42.3f;
        // An empty hold shows width 1 instead of 0. Two of five ore gives 2 / 5 × 42.3 = 16.92.
        if (scaleFactor == 0) scaleFactor = 1;
        cargoStatusBar.transform.localScale = new Vector3(scaleFactor, 1, 1);
        scaleFactor = (float)player.currentHealth / player.totalHealth * 24.2f;
        // Non-positive health gives an empty bar; full health gives 24.2.
        if (player.currentHealth <= 0) scaleFactor = 0;
        healthStatusBar.transform.localScale = new Vector3(scaleFactor, 1, 1);
        //ENERGY RELOAD BAR
        if(energyTime < energyReload)
        { 
            // The timer advances at totalFireRate times real time only while energyReloaded is 0.
            // At 2 seconds of scaled time it resets to 0 and sets energyReloaded to 1. That stops
            // the timer and leaves the bar at its last width until another script sets the flag
            // back to 0. With fire rate 2, a reload takes 1 second.
            if(energyReloaded == 0)
            {
                energyTime += Time.deltaTime * player.totalFireRate;
                scaleFactor = energyTime / energyReload * 9.75f;
                energyStatusBar.transform.localScale = new Vector3(scaleFactor, 1, 1);
            }
        }
        else { energyTime = 0; energyReloaded = 1; }
        //MISSILE RELOAD BAR
        if(missileTime < missileReload)
        {
            // This works like the energy timer, with a 3 second reload and a full width of 11.35.
            if(missileReloaded == 0)
            {
                missileTime += Time.deltaTime * player.totalFireRate;
                scaleFactor = missileTime / missileReload * 11.35f;
                missileStatusBar.transform.localScale = new Vector3(scaleFactor, 1, 1);
            }
        }
        else { missileTime = 0; missileReloaded = 1; }
        //HULL UPDATE
        scaleFactor = (float)player.currentHull / player.totalHull * 23.65f;
        // When current hull is 0, including the start where totalHull is also 0, this sets the
        // width to 0 instead of the result of the division.
        if (player.currentHull <= 0) scaleFactor = 0;
        hullStatusBar.transform.localScale = new Vector3(scaleFactor, 1, 1);
        //SHIELD UPDATE
        scaleFactor = (float)player.currentShield / player.totalShield * 23f;
        if (player.currentShield <= 0) scaleFactor = 0;
        shieldStatusBar.transform.localScale = new Vector3(scaleFactor, 1, 1);
    }

}
