/*
 * Spins its Rigidbody2D once at start with torque -3, against foundryCenter's +2.
 */
using UnityEngine;

[System.Serializable]
public class foundryRing1 : MonoBehaviour {
        Rigidbody2D RB;
        public void Start()
        {
                RB = (Rigidbody2D)GetComponent (typeof(Rigidbody2D));
                RB.AddTorque (-3);
        }
}
