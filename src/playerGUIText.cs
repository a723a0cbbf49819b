/*
 * Draws the ship's HUD numbers with immediate-mode GUI each time OnGUI runs, reading static values
 * on player: eight stat totals, the Kascade balance, nine ore counts and the repair prices.
 * Positions are fixed screen pixels, and numbers are right-aligned by hand, with each extra digit
 * moving the label 7 pixels left. Which repair price is drawn depends on which of the upgrade and
 * repair panels are active. While no single repair panel is open, OnGUI also writes
 * player.repairAllPrice.
 */
using UnityEngine;
[System.Serializable]
public class playerGUIText : MonoBehaviour {
        public GameObject PlayerObject;
        private player playerScript;
        public Font terminal;

        public GameObject shipUpgradesObject;
        /// <summary>
        /// OnGUI reads activeSelf on these panels, so a panel whose parent is hidden still counts
        /// as active here.
        /// </summary>
        public GameObject repairHealthObject;
        public GameObject repairHullObject;
        public GameObject repairShieldObject;
        public void Start()
        {
                // GetComponent returns null when PlayerObject has no player component, and OnGUI
                // then fails on its first use of playerScript.
                playerScript = (player)PlayerObject.GetComponent (typeof(player));
        }
        public void OnGUI()
        {
                // The skin font is reassigned on every call, so every label below uses terminal.
                GUI.skin.font = terminal;
                var xPos = (int )playerScript.transform.position.x;
                var yPos = (int )playerScript.transform.position.y;

                // The first group of totals is spaced 14 pixels apart, from y 281 to 323.
                GUI.Label (new Rect (725, 281, 725, 281), "" + player.totalHealth);
                GUI.Label (new Rect (725, 295, 725, 295), "" + player.totalShield);
                GUI.Label (new Rect (725, 309, 725, 309), "" + player.totalAttack);
                GUI.Label (new Rect (725, 323, 725, 323), "" + player.totalMobility);

                // The second group starts at y 351 after a one-row gap and keeps the 14-pixel
                // step.
                GUI.Label (new Rect (725, 351, 725, 351), "" + player.totalHull);
                GUI.Label (new Rect (725, 365, 725, 365), "" + player.totalSpeed);
                GUI.Label (new Rect (725, 379, 725, 379), "" + player.totalCargo);
                GUI.Label (new Rect (725, 393, 725, 393), "" + player.totalFireRate);

                // Exactly one of these seven branches draws, chosen by digit count: 7 sits at x
                // 185, 42 at 178 and 1234 at 164. Values of 10,000,000 or more match no branch and
                // show nothing, while negatives fall into the first branch.
                if (player.Kascade < 10)
                        GUI.Label (new Rect (185, 577, 185, 577), "" + player.Kascade);

                if (player.Kascade >= 10 && player.Kascade < 100)
                        GUI.Label (new Rect (178, 577, 178, 577), "" + player.Kascade);

                if (player.Kascade >= 100 && player.Kascade < 1000)
                        GUI.Label (new Rect (171, 577, 171, 577), "" + player.Kascade);

                if (player.Kascade >= 1000 && player.Kascade < 10000)
                        GUI.Label (new Rect (164, 577, 164, 577), "" + player.Kascade);

                if (player.Kascade >= 10000 && player.Kascade < 100000)
                        GUI.Label (new Rect (157, 577, 157, 577), "" + player.Kascade);

                if (player.Kascade >= 100000 && player.Kascade < 1000000)
                        GUI.Label (new Rect (150, 577, 150, 577), "" + player.Kascade);

                if (player.Kascade >= 1000000 && player.Kascade < 10000000)
                        GUI.Label (new Rect (143, 577, 143, 577), "" + player.Kascade);


                // Ore counts are padded to two digits, so 7 shows as 07 and 12 as 12. Copper to
                // diamond stack at x 468 and uranium to fluorite at x 560, 13 pixels apart.
                if (player.Copper < 10)
                        GUI.Label (new Rect (468, 535, 468, 535), "0" + player.Copper);

                // The >= 10 branch prints the plain number, so a count of 100 or more takes three
                // or more characters.
                if (player.Copper >= 10)
                        GUI.Label (new Rect (468, 535, 468, 535), "" + player.Copper);


                if (player.Silver < 10)
                        GUI.Label (new Rect (468, 548, 468, 548), "0" + player.Silver);

                if (player.Silver >= 10)
                        GUI.Label (new Rect (468, 548, 468, 548), "" + player.Silver);


                if (player.Gold < 10)
                        GUI.Label (new Rect (468, 561, 468, 561), "0" + player.Gold);

                if (player.Gold >= 10)
                        GUI.Label (new Rect (468, 561, 468, 561), "" + player.Gold);


                if (player.Diamond < 10)
                        GUI.Label (new Rect (468, 574, 468, 574), "0" + player.Diamond);

                if (player.Diamond >= 10)
                        GUI.Label (new Rect (468, 574, 468, 574), "" + player.Diamond);


                // Uranium starts the second column one row higher, at y 522, so that column has
                // five rows while the first has four.
                if (player.Uranium < 10)
                        GUI.Label (new Rect (560, 522, 560, 522), "0" + player.Uranium);

                if (player.Uranium >= 10)
                        GUI.Label (new Rect (560, 522, 560, 522), "" + player.Uranium);


                if (player.Silicon < 10)
                        GUI.Label (new Rect (560, 535, 560, 535), "0" + player.Silicon);

                if (player.Silicon >= 10)
                        GUI.Label (new Rect (560, 535, 560, 535), "" + player.Silicon);

                if (player.Crystal < 10)
                        GUI.Label (new Rect (560, 548, 560, 548), "0" + player.Crystal);

                if (player.Crystal >= 10)
                        GUI.Label (new Rect (560, 548, 560, 548), "" + player.Crystal);


                if (player.Magnesium < 10)
                        GUI.Label (new Rect (560, 561, 560, 561), "0" + player.Magnesium);

                if (player.Magnesium >= 10)
                        GUI.Label (new Rect (560, 561, 560, 561), "" + player.Magnesium);


                if (player.Fluorite < 10)
                        GUI.Label (new Rect (560, 574, 560, 574), "0" + player.Fluorite);

                if (player.Fluorite >= 10)
                        GUI.Label (new Rect (560, 574, 560, 574), "" + player.Fluorite);

                //price indicators numbers
                if (repairHealthObject.activeSelf != true && repairHullObject.activeSelf != true && repairShieldObject.activeSelf != true && shipUpgradesObject.activeSelf == true) {
                        // Shown only while the upgrades panel is open and none of the three repair
                        // panels is. The total is stored back into player on every OnGUI call,
                        // which can happen more than once per frame. Prices of 12, 30 and 100 give
                        // 142, drawn at x 466.
                        player.repairAllPrice = player.repairHealthPrice + player.repairHullPrice + player.repairShieldPrice;
                        //repair all label
                        if (player.repairAllPrice < 10)
                                GUI.Label (new Rect (480, 179, 480, 179), "" + player.repairAllPrice);

                        // Right-aligned like Kascade, moving 7 pixels left per digit from x 480. A
                        // total of 100,000 or more draws nothing.
                        if (player.repairAllPrice < 100 && player.repairAllPrice >= 10)
                                GUI.Label (new Rect (473, 179, 473, 179), "" + player.repairAllPrice);

                        if (player.repairAllPrice < 1000 && player.repairAllPrice >= 100)
                                GUI.Label (new Rect (466, 179, 466, 179), "" + player.repairAllPrice);

                        if (player.repairAllPrice < 10000 && player.repairAllPrice >= 1000)
                            GUI.Label (new Rect(459, 179, 459, 179), "" + player.repairAllPrice);
			
                        if (player.repairAllPrice < 100000 && player.repairAllPrice >= 10000)
                                GUI.Label (new Rect (452, 179, 452, 179), "" + player.repairAllPrice);
                }
                //end

		
                if (repairHealthObject.activeSelf == true && shipUpgradesObject.activeSelf == true) {
                        // With the health repair panel open, its price moves from x 566 leftward
                        // to 532 as it gains digits. These single-repair blocks do not exclude one
                        // another, so each active panel draws its own labels at the same
                        // positions.
                        if (player.repairHealthPrice < 10)
                                GUI.Label (new Rect (566, 179, 566, 179), "" + player.repairHealthPrice);
			
                        if (player.repairHealthPrice < 100 && player.repairHealthPrice >= 10)
                                GUI.Label (new Rect (553, 179, 475533, 179), "" + player.repairHealthPrice);
			
                        if (player.repairHealthPrice < 1000 && player.repairHealthPrice >= 100)
                                GUI.Label (new Rect (546, 179, 446, 466), "" + player.repairHealthPrice);
			
                        if (player.repairHealthPrice < 10000 && player.repairHealthPrice >= 1000)
                                GUI.Label (new Rect (539, 179, 539, 179), "" + player.repairHealthPrice);
			
                        if (player.repairHealthPrice < 100000 && player.repairHealthPrice >= 10000)
                                GUI.Label (new Rect (532, 179, 522, 179), "" + player.repairHealthPrice);
			
                        // A constant 50, drawn where the repair-all total goes when no repair
                        // panel is open.
                        GUI.Label (new Rect (466, 179, 466, 179), "50");
                }

                // Same layout as the health block, keyed on repairHullPrice.
                if (repairHullObject.activeSelf == true && shipUpgradesObject.activeSelf == true) {
                        if (player.repairHullPrice < 10)
                                GUI.Label (new Rect (566, 179, 566, 179), "" + player.repairHullPrice);

                        if (player.repairHullPrice < 100 && player.repairHullPrice >= 10)
                                GUI.Label (new Rect (553, 179, 553, 179), "" + player.repairHullPrice);

                        if (player.repairHullPrice < 1000 && player.repairHullPrice >= 100)
                                GUI.Label (new Rect (546, 179, 546, 179), "" + player.repairHullPrice);

                        if (player.repairHullPrice < 10000 && player.repairHullPrice >= 1000)
                            GUI.Label (new Rect(539, 179, 539, 179), "" + player.repairHullPrice);
			
                        if (player.repairHullPrice < 100000 && player.repairHullPrice >= 10000)
                                GUI.Label (new Rect (532, 179, 532, 179), "" + player.repairHullPrice);
			
                        GUI.Label (new Rect (466, 179, 466, 179), "50");
                }

                // Same layout again for repairShieldPrice; a price of 100,000 or more draws no
                // number.
                if (repairShieldObject.activeSelf == true && shipUpgradesObject.activeSelf == true) {
                        if (player.repairShieldPrice < 10)
                                GUI.Label (new Rect (566, 179, 566, 179), "" + player.repairShieldPrice);
			
                        if (player.repairShieldPrice < 100 && player.repairShieldPrice >= 10)
                                GUI.Label (new Rect (553, 179, 553, 179), "" + player.repairShieldPrice);
			
                        if (player.repairShieldPrice < 1000 && player.repairShieldPrice >= 100)
                                GUI.Label (new Rect (546, 179, 546, 179), "" + player.repairShieldPrice);
			
                        if (player.repairShieldPrice < 10000 && player.repairShieldPrice >= 1000)
                            GUI.Label (new Rect(539, 179, 539, 179), "" + player.repairShieldPrice);
			
                        if (player.repairShieldPrice < 100000 && player.repairShieldPrice >= 10000)
                                GUI.Label (new Rect (532, 179, 532, 179), "" + player.repairShieldPrice);
			
                        GUI.Label (new Rect (466, 179, 466, 179), "50");
                }

        }
}
