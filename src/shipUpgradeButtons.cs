/*
 * Handles the ship upgrade, downgrade and repair buttons, each identified by its object name.
 * Start reads the name once to set buttonDirection. OnMouseDown runs as a coroutine: it copies the
 * bonus this button edits into localStat, picks a price tier from that value and charges or
 * refunds Kascade. Only when that succeeds does it change the bonus and, for health, shield and
 * hull, the current value too. The repair checks then run on every click and act only for repair
 * button names, with all game state held in static members of player.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class shipUpgradeButtons : MonoBehaviour
{

    public GameObject PlayerObject;
    private player playerScript;

    public GameObject tempMenuObject;

    /// <summary>
    /// Copy of the bonus this button edits, taken at the start of each click; buttons named for no
    /// stat never assign it, so it stays 0.
    /// </summary>
    private int localStat;

    /// <summary>
    /// 1 for increment names and 0 for decrement names; any other name, such as a repair button,
    /// keeps the default 0.
    /// </summary>
    private int buttonDirection;

    // Use this for initialization
    virtual public void Start()
    {
        playerScript = (player)PlayerObject.GetComponent(typeof(player));
        // set the button up
        if (this.name == "healthIncrement"
        || this.name == "shieldIncrement"
        || this.name == "attackIncrement"
        || this.name == "mobilityIncrement"
        || this.name == "hullIncrement"
        || this.name == "speedIncrement"
        || this.name == "cargoIncrement"
        || this.name == "firerateIncrement")
            buttonDirection = 1;

        // set the button down
        if (this.name == "healthDecrement"
        || this.name == "shieldDecrement"
        || this.name == "attackDecrement"
        || this.name == "mobilityDecrement"
        || this.name == "hullDecrement"
        || this.name == "speedDecrement"
        || this.name == "cargoDecrement"
        || this.name == "firerateDecrement")
            buttonDirection = 0;
    }

    // CREDITS
    // first level ups:     80           first level downs:      40
    // second level ups:    200          second level downs:     100
    // third level ups:     500          third level downs:      250
    virtual public IEnumerator OnMouseDown()
    {
        // Becomes 1 only when a tier matched and Kascade was charged or refunded; it gates every
        // bonus change below.
        int bought = 0;

        // STATS BEING ALTERED
        if (this.name == "healthIncrement"
        || this.name == "healthDecrement")
            localStat = player.HealthBonus;

        if (this.name == "shieldIncrement"
        || this.name == "shieldDecrement")
            localStat = player.ShieldBonus;

        if (this.name == "attackIncrement"
        || this.name == "attackDecrement")
            localStat = player.AttackBonus;

        if (this.name == "mobilityIncrement"
        || this.name == "mobilityDecrement")
            localStat = player.MobilityBonus;

        if (this.name == "hullIncrement"
        || this.name == "hullDecrement")
            localStat = player.HullBonus;

        if (this.name == "speedIncrement"
        || this.name == "speedDecrement")
            localStat = player.SpeedBonus;

        if (this.name == "cargoIncrement"
        || this.name == "cargoDecrement")
            localStat = player.CargoBonus;

        if (this.name == "firerateIncrement"
        || this.name == "firerateDecrement")
            localStat = player.FireRateBonus;


        // BUYING UPGRADES
        if (buttonDirection == 1)
        {
            // Price depends on the current bonus: 0 to 3 costs 80, 4 to 9 costs 200 and needs
            // level 2 bought, and 10 to 19 costs 500 and needs level 3 bought. At 20 or above no
            // tier matches, so nothing is bought; with HealthBonus 4 and level2Bought 0, a click
            // does nothing.
            if (localStat < 4)
            {
                if (player.Kascade >= 80)
                {
                    player.Kascade -= 80;
                    bought = 1;
                }
            }
            else if (localStat >= 4 && localStat < 10)
            {
                if (player.level2Bought == 1 && player.Kascade >= 200)
                {
                    player.Kascade -= 200;
                    bought = 1;
                }
            }
            else if (localStat >= 10 && localStat < 20)
            {
                if (player.level3Bought == 1 && player.Kascade >= 500)
                {
                    player.Kascade -= 500;
                    bought = 1;
                }
            }

        } // end of if button direction == 1

        // SELLING UPGRADES
        if (buttonDirection == 0)
        {
            // Refund tiers sit one step above the buy tiers, so the refund is half of what the
            // last point cost: raising 3 to 4 cost 80 and selling at 4 returns 40, while raising 4
            // to 5 cost 200 and selling at 5 returns 100. A bonus of 0 matches no tier, which also
            // keeps repair buttons (direction 0, localStat 0) out of this branch.
            if (localStat > 0 && localStat <= 4)
            {

                player.Kascade += 40;
                bought = 1;
            }
            else if (localStat > 4 && localStat <= 10)
            {

                player.Kascade += 100;
                bought = 1;
            }
            else if (localStat > 10 && localStat <= 20)
            {

                player.Kascade += 250;
                bought = 1;
            }

        } // end of if button direction == 0

        // if player bought or sold
        if (bought == 1)
        {

            // HEALTH BONUS
            if (this.name == "healthIncrement"
                || this.name == "healthDecrement")
            {
                // decrement health bonus
                if (buttonDirection == 0)
                {
                    // Each health point is worth 50 current health; after selling, current health
                    // is raised back to 1 if it fell to 0 or below, so 30 - 50 = -20 becomes 1.
                    player.HealthBonus--;
                    // take away it equal health bonus
                    player.currentHealth -= 50;

                    // if current health is 0
                    if (player.currentHealth <= 0)
                        player.currentHealth = 1;
                }

                // increment health bonus
                if (buttonDirection == 1)
                {
                    player.HealthBonus++;
                    // add it by equal health bonus
                    player.currentHealth += 50;
                }
            }


            // SHIELD BONUS
            if (this.name == "shieldIncrement"
            || this.name == "shieldDecrement")
            {
                // decrement shield bonus
                if (buttonDirection == 0)
                {
                    player.ShieldBonus--;

                    // The coroutine pauses one frame here, so currentShield changes one frame
                    // after ShieldBonus, and the rest of this click, including the repair checks,
                    // runs in that later frame.
                    yield return null;

                    // take away it equal shield bonus
                    player.currentShield--;

                    // Clamped at 0 so selling a shield point never leaves a negative current
                    // shield.
                    if (player.currentShield < 0)
                        player.currentShield = 0;
                }

                // increment shield bonus
                if (buttonDirection == 1)
                {
                    player.ShieldBonus++;

                    yield return null;

                    // add it it by equal shield bonus
                    player.currentShield++;
                }
            }


            // ATTACK BONUS
            if (this.name == "attackIncrement"
                || this.name == "attackDecrement")
            {
                // decrement attack bonus
                if (buttonDirection == 0)
                    player.AttackBonus--;
                // increment attack bonus
                if (buttonDirection == 1)
                    player.AttackBonus++;
            }


            // MOBILITY BONUS
            if (this.name == "mobilityIncrement"
                || this.name == "mobilityDecrement")
            {
                // decrement
                if (buttonDirection == 0)
                    player.MobilityBonus--;
                // increment
                if (buttonDirection == 1)
                    player.MobilityBonus++;

            }


            // HULL BONUS
            if (this.name == "hullIncrement"
                || this.name == "hullDecrement")
            {

                // decrement hull
                if (buttonDirection == 0)
                {
                    // Hull moves one current point per bonus point and is floored at 0 on a sell.
                    player.HullBonus--;
                    player.currentHull--;
                    if (player.currentHull < 0)
                        player.currentHull = 0;
                }

                // increment hull
                if (buttonDirection == 1)
                {
                    player.HullBonus++;
                    player.currentHull++;
                }

            }


            // SPEED BONUS
            if (this.name == "speedIncrement"
                || this.name == "speedDecrement")
            {

                // decrement speed
                if (buttonDirection == 0)
                    player.SpeedBonus--;
                // increment speed
                if (buttonDirection == 1)
                    player.SpeedBonus++;

            }

            // CARGO BONUS
            if (this.name == "cargoIncrement"
                || this.name == "cargoDecrement")
            {

                // decrement cargo
                if (buttonDirection == 0)
                    player.CargoBonus--;
                // increment cargo
                if (buttonDirection == 1)
                    player.CargoBonus++;

            }


            // FIRERATE BONUS
            if (this.name == "firerateIncrement"
                || this.name == "firerateDecrement")
            {

                // decrement firerate
                if (buttonDirection == 0)
                    player.FireRateBonus--;
                // increment firerate
                if (buttonDirection == 1)
                    player.FireRateBonus++;

            }


        } // end of if bought == 1


        // REPAIR BUTTONS


        // full repair button
        if (this.name == "shipRepairHealthButton"
            || this.name == "shipRepairHullButton"
            || this.name == "shipRepairShieldButton")
        {
            // Activate sell page
            tempMenuObject.SetActive(true);
        }
        // full repair back button
        if (this.name == "shipRepairHealthBackButton"
            || this.name == "shipRepairHullBackButton"
            || this.name == "shipRepairShieldBackButton")
        {
            // Deactivate sell page
            tempMenuObject.SetActive(false);
        }

        // full repair all button
        if (this.name == "shipRepairAllButton")
        {
            // Runs when any one of the three is below its total, but charges all three prices
            // together, even for parts already full.
            if (player.currentHealth < player.totalHealth
                    || player.currentHull < player.totalHull
                        || player.currentShield < player.totalShield)
            {
                // The whole sum must be available up front, so no partial repair happens when
                // Kascade covers only some of it.
                if (player.Kascade >= player.repairHealthPrice + player.repairHullPrice + player.repairShieldPrice)
                {
                    // The three deductions come after the combined check, so together they stay
                    // within the amount that was checked.
                    player.Kascade -= player.repairHealthPrice;
                    // Adding the gap sets current health exactly to its total.
                    player.currentHealth += (player.totalHealth - player.currentHealth);

                    player.Kascade -= player.repairHullPrice;
                    player.currentHull += (player.totalHull - player.currentHull);

                    player.Kascade -= player.repairShieldPrice;
                    player.currentShield += (player.totalShield - player.currentShield);
                }
            }
        }

        // CAREFUL, CODE IN THE FOLLOWING IF STATEMENTS WILL REPEAT ITSELF IF THE BUTTONS ARE PRESSED MULTIPLE TIMES

        // HEALTH
        if (player.currentHealth < player.totalHealth)
        {
            // all repair
            if (this.name == "shipRepairAllHealthButton")
            {
                // Reached only while health is below total, so a full ship is never charged; the
                // full repair costs repairHealthPrice whatever the size of the gap.
                if (player.Kascade >= player.repairHealthPrice)
                {
                    player.Kascade -= player.repairHealthPrice;
                    player.currentHealth += (player.totalHealth - player.currentHealth);
                }
            }
            // 50 repair
            if (this.name == "shipRepair50HealthButton")
            {
                // Costs 50 Kascade for 50 health, capped at totalHealth; with 180 of 200 the
                // result is 230, capped to 200, and the full 50 is still charged.
                if (player.Kascade >= 50)
                {
                    player.Kascade -= 50;
                    player.currentHealth += 50;

                    // counter for health
                    if (player.currentHealth > player.totalHealth)
                        player.currentHealth = player.totalHealth;
                }
            }

        }


        // HULL
        if (player.currentHull < player.totalHull)
        {
            // all repair
            if (this.name == "shipRepairAllHullButton")
            {
                if (player.Kascade >= player.repairHullPrice)
                {
                    player.Kascade -= player.repairHullPrice;
                    player.currentHull += (player.totalHull - player.currentHull);
                }
            }
            // 1 repair
            if (this.name == "shipRepair1HullButton")
            {
                // Costs 50 Kascade per hull point and runs only while currentHull is below
                // totalHull, so each click adds one point toward the total.
                if (player.Kascade >= 50)
                {
                    player.Kascade -= 50;
                    player.currentHull += 1;
                }
            }

        }


        // SHIELD
        if (player.currentShield < player.totalShield)
        {
            // all repair
            if (this.name == "shipRepairAllShieldButton")
            {
                // Same pattern as the health full repair, priced by repairShieldPrice.
                if (player.Kascade >= player.repairShieldPrice)
                {
                    player.Kascade -= player.repairShieldPrice;
                    player.currentShield += (player.totalShield - player.currentShield);
                }
            }
            // 1 repair
            if (this.name == "shipRepair1ShieldButton")
            {
                // One shield point for 50 Kascade, again only while below totalShield.
                if (player.Kascade >= 50)
                {
                    player.Kascade -= 50;
                    player.currentShield += 1;
                }
            }

        }

    }

}
