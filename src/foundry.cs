/*
 * Runs two nested foundry trigger zones from one script, told apart by object name: foundryCenter
 * is the outer zone and foundryInnerCollider lies inside it. Both react only to colliders tagged
 * shipPart and write shared static state, playerMovement.linearDrag and
 * foundryMenuButtons.innerCollider, so every ship part and menu button sees the same values. The
 * outer zone also spins itself at start and swaps the locator arrow for the foundry menu.
 */
using UnityEngine;


[System.Serializable]
public class foundry : MonoBehaviour {
        public GameObject PlayerObject;
        public GameObject foundryMenuObject;
        public GameObject foundryOreMenuObject;
        public GameObject foundryLocatorObject;
        public GameObject storeObject;
        public GameObject storeButtonObject;
        private playerMovement playerMovementScript;
        private Rigidbody2D PlayerRB;
        private Rigidbody2D RB;

        public void Start()
        {
                if (this.name == "foundryCenter") {
                        RB = (Rigidbody2D)GetComponent (typeof(Rigidbody2D));

                        RB.AddTorque (2);
                }
                playerMovementScript = (playerMovement)this.gameObject.GetComponent (typeof(playerMovement));
        }
	
        public void OnTriggerEnter2D(Collider2D collider)
        {
                if (collider.gameObject.tag == "shipPart") {
                        if (this.name == "foundryCenter") {
                                // Drag goes 0 outside, 1 in the outer zone and 2 in the inner one;
                                // the ship passes the outer zone first, so 1 is set before 2.
                                playerMovement.linearDrag = 1;
                                foundryMenuObject.SetActive (true);
                                foundryLocatorObject.SetActive (false);
                        }
			
                        if (this.name == "foundryInnerCollider") {
                                playerMovement.linearDrag = 2;
                                foundryMenuButtons.innerCollider = 1;
                        }
                }
        }

        public void OnTriggerExit2D(Collider2D collider)
        {
                if (collider.gameObject.tag == "shipPart") {
                        if (this.name == "foundryCenter") {
                                playerMovement.linearDrag = 0;
                                foundryMenuObject.SetActive (false);
                                foundryOreMenuObject.SetActive (false);
                                foundryLocatorObject.SetActive (true);
                        }
			
                        if (this.name == "foundryInnerCollider") {
                                // Drag goes back to 1, not 0, because the ship is still within the
                                // outer zone; innerCollider 0 disarms the store button and makes
                                // its close button hide itself.
                                playerMovement.linearDrag = 1;
                                storeObject.SetActive (false);
                                foundryMenuButtons.innerCollider = 0;
                        }
                }
        }
}
