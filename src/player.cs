/*
 * Holds the ship's stats, currencies, ore counts and spawn band as static fields that every other
 * script reads and writes directly. Update clears the despawn flag and recomputes the derived
 * totals and repair prices every frame. OnDestroy, which runs when the scene reloads, resets the
 * base stats. It resets purchases, currency, ores and bonuses only when persistance is 1.
 */
using UnityEngine;

[System.Serializable]
public class player : MonoBehaviour
{
    //ITEM BONUSES
    public static int Shield = 0;
    public static int Hull = 0;
    public static int ShieldBonus = 0;
    public static int HullBonus = 0;
    public static int HealthBonus = 0;
    public static int SpeedBonus = 0;
    public static int AttackBonus = 0;
    public static int MobilityBonus = 0;
    public static int CargoBonus = 0;
    public static int FireRateBonus = 0;
    //STATS
    public static int Health = 100;
    public static int Speed = 1;
    public static int Attack = 1;
    public static int Mobility = 1;
    public static int Cargo = 5;
    public static int FireRate = 1;
    //PLAYER STATS
    public static int totalHealth = Health + (HealthBonus*50);
    public static int totalShield = Shield + ShieldBonus;
    public static int totalAttack = Attack + AttackBonus;
    public static int totalMobility = Mobility + MobilityBonus;
    public static int totalHull = Hull + HullBonus;
    public static int totalSpeed = Speed + SpeedBonus;
    public static int totalCargo = Cargo + CargoBonus;
    public static int totalFireRate = FireRate + FireRateBonus;

    public static int Kascade = 250;
    public static int Copper = 0;
    public static int Silver = 0;
    public static int Gold = 0;
    public static int Diamond = 0;
    public static int Uranium = 0;
    public static int Silicon = 0;
    public static int Crystal = 0;
    public static int Magnesium = 0;
    public static int Fluorite = 0;
    public static int heldOre = 0;

    public static int currentHealth = 100;
    public static int repairAllPrice;
    public static int repairHealthPrice;
    /// <summary>
    /// At type initialisation totalHull and totalShield are 0, so these also start at 0.
    /// </summary>
    public static int currentHull = totalHull;
    public static int repairHullPrice;
    public static int currentShield = totalShield;
    public static int repairShieldPrice;
    public static int level2Bought = 0;
    public static int level3Bought = 0;
    public static int selectedLevel = 1;
    /// <summary>
    /// A value of 1 makes OnDestroy wipe currency, ores, levels and bonuses. A value of 0, set by
    /// the developer menu button, keeps them.
    /// </summary>
    public static int persistance = 1;
    Rigidbody2D RB;
    /// <summary>
    /// Spawn sets this to 1, and this Update sets it back to 0, so it marks frames in which objects
    /// outside the band should be destroyed.
    /// </summary>
    public static int despawn = 0;
    public static float playerDirection;
    public static Vector2 speedVector;
    public static Vector2 spawnRangeX;
    public static Vector2 spawnRangeY;

    void Start()
    {
        RB = (Rigidbody2D)this.GetComponent(typeof(Rigidbody2D));
    }

    // Update is called once per frame
    void Update()
    {
        despawn = 0;
        // Each HealthBonus point adds 50 health; a bonus of 2 gives a total of 200.
        totalHealth = Health + (HealthBonus * 50);
        totalShield = Shield + ShieldBonus;
        totalAttack = Attack + AttackBonus;
        totalMobility = Mobility + MobilityBonus;
        totalHull = Hull + HullBonus;
        totalSpeed = Speed + SpeedBonus;
        totalCargo = Cargo + CargoBonus;
        totalFireRate = FireRate + FireRateBonus;
        // Health costs 1 per missing point, while hull and shield cost 50 per point. For example,
        // 60 of 100 health and 2 of 3 hull give 40 + 50 = 90 for a full repair.
        repairHealthPrice = totalHealth - currentHealth;
        repairHullPrice = 50 * (totalHull - currentHull);
        repairShieldPrice = 50 * (totalShield - currentShield);
        repairAllPrice = repairHealthPrice + repairHullPrice + repairShieldPrice;
    }
    void OnDestroy()
    {

        Shield = 0;
        Hull = 0;
        //STATS
        Health = 100;
        Speed = 1;
        Attack = 1;
        Mobility = 1;
        Cargo = 5;
        FireRate = 1;
        // Base stats and Shield and Hull are always reset above. Everything in this block survives
        // when persistance is 0.
        if (persistance == 1)
        {
            level2Bought = 0;
            level3Bought = 0;
        
            Kascade = 250;
            Copper = 0;
            Silver = 0;
            Gold = 0;
            Diamond = 0;
            Uranium = 0;
            Silicon = 0;
            Crystal = 0;
            Magnesium = 0;
            Fluorite = 0;
            heldOre = 0;
        //ITEM BONUSES
            ShieldBonus = 0;
            HullBonus = 0;
            HealthBonus = 0;
            SpeedBonus = 0;
            AttackBonus = 0;
            MobilityBonus = 0;
            CargoBonus = 0;
            FireRateBonus = 0;
        }

    }
}
