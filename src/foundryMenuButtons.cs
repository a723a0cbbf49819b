/*
 * One click handler serves every foundry button and picks its action by the clicked object's name.
 * The store button works only while the static innerCollider flag is 1. The foundry trigger sets
 * that flag to 1 when the ship enters its inner zone and to 0 when it leaves, and Update hides the
 * close button whenever the flag is 0. Selling changes the static ore counts, heldOre and Kascade
 * on player directly.
 */
using UnityEngine;

[System.Serializable]
public class foundryMenuButtons : MonoBehaviour {
        public GameObject PlayerObject;
        public GameObject foundryOreMenuObject;
        public GameObject storeObject;
        public GameObject storeCloseButtonObject;
        public GameObject largeMenuObject;
        private player playerScript;
        [System.NonSerialized]
        public static int innerCollider;

        public void Start()
        {
                playerScript = (player)PlayerObject.GetComponent (typeof(player));
        }

        void Update(){
                // Acts only on the object named storeCloseButton. The foundry hides the store
                // panel when the ship leaves the inner zone, and this hides the close button, so
                // both store pieces disappear.
                if (this.name == "storeCloseButton" && innerCollider == 0)
                        storeCloseButtonObject.SetActive (false);
        }

        public void OnMouseDown()
        {
                // The store opens only inside the inner zone and hides largeMenuObject instead of
                // layering over it. The close branch below does not show largeMenuObject again.
                if (this.name == "storeButton" && innerCollider == 1) {
                        storeObject.SetActive (true);
                        storeCloseButtonObject.SetActive (true);
                        largeMenuObject.SetActive (false);
                }

                if (this.name == "storeCloseButton") {
                        storeObject.SetActive (false);
                        storeCloseButtonObject.SetActive (false);
                }

                if (this.name == "sellOreButton") {
                        foundryOreMenuObject.SetActive (true);
                }

                if (this.name == "oreBack") {
                        foundryOreMenuObject.SetActive (false);
                }

                // Sells every unit of each ore in turn. Each unit lowers its ore count and heldOre
                // by one and adds its price to Kascade. Per-unit prices are copper 1, silver 5,
                // gold 10, diamond 35, uranium 50, silicon 75, crystal 100, magnesium 200 and
                // fluorite 500. For example, 3 copper and 2 gold give 3 + 20 = 23 Kascade and
                // lower heldOre by 5. A count at zero or below is left unchanged.
                if (this.name == "sellAllButton") {
                        while (player.Copper > 0) {
                                player.Copper--;
                                player.heldOre--;
                                player.Kascade += 1;
                        }

                        while (player.Silver > 0) {
                                player.Silver--;
                                player.heldOre--;
                                player.Kascade += 5;
                        }

                        while (player.Gold > 0) {
                                player.Gold--;
                                player.heldOre--;
                                player.Kascade += 10;
                        }

                        while (player.Diamond > 0) {
                                player.Diamond--;
                                player.heldOre--;
                                player.Kascade += 35;
                        }

                        while (player.Uranium > 0) {
                                player.Uranium--;
                                player.heldOre--;
                                player.Kascade += 50;
                        }

                        while (player.Silicon > 0) {
                                player.Silicon--;
                                player.heldOre--;
                                player.Kascade += 75;
                        }

                        while (player.Crystal > 0) {
                                player.Crystal--;
                                player.heldOre--;
                                player.Kascade += 100;
                        }

                        while (player.Magnesium > 0) {
                                player.Magnesium--;
                                player.heldOre--;
                                player.Kascade += 200;
                        }

                        while (player.Fluorite > 0) {
                                player.Fluorite--;
                                player.heldOre--;
                                player.Kascade += 500;
                        }

                }

                // Each single-sell branch sells one unit, and only while that ore's count is above
                // zero. It uses the same price as the loops above, so a price change must be made
                // in both places to keep them equal.
                if (this.name == "copperOneButton" && player.Copper > 0) {
                        player.Copper--;
                        player.heldOre--;
                        player.Kascade += 1;
                }

                if (this.name == "silverOneButton" && player.Silver > 0) {
                        player.Silver--;
                        player.heldOre--;
                        player.Kascade += 5;
                }

                if (this.name == "goldOneButton" && player.Gold > 0) {
                        player.Gold--;
                        player.heldOre--;
                        player.Kascade += 10;
                }

                if (this.name == "diamondOneButton" && player.Diamond > 0) {
                        player.Diamond--;
                        player.heldOre--;
                        player.Kascade += 35;
                }

                if (this.name == "uraniumOneButton" && player.Uranium > 0) {
                        player.Uranium--;
                        player.heldOre--;
                        player.Kascade += 50;
                }

                if (this.name == "siliconOneButton" && player.Silicon > 0) {
                        player.Silicon--;
                        player.heldOre--;
                        player.Kascade += 75;
                }

                if (this.name == "crystalOneButton" && player.Crystal > 0) {
                        player.Crystal--;
                        player.heldOre--;
                        player.Kascade += 100;
                }

                if (this.name == "magnesiumOneButton" && player.Magnesium > 0) {
                        player.Magnesium--;
                        player.heldOre--;
                        player.Kascade += 200;
                }

                if (this.name == "fluoriteOneButton" && player.Fluorite > 0) {
                        player.Fluorite--;
                        player.heldOre--;
                        player.Kascade += 500;
                }
        }
}
