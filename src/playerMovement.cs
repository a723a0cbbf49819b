/*
 * Moves the ship by physics: forward thrust goes through the Rigidbody2D, and turning rotates this
 * transform around the player object. Thrust and turn rate scale with player.totalSpeed and
 * player.totalMobility. Update selects drag from linearDrag and publishes the current velocity in
 * player.speedVector.
 */
using UnityEngine;

[System.Serializable]
public class playerMovement : MonoBehaviour
{
    public GameObject PlayerObject;
    public GameObject PlayerParent;
    private player playerScript;
    Rigidbody2D RB;
    public static float linearDrag;
    // Start is called before the first frame update
    void Start()
    {
        playerScript = (player)PlayerObject.GetComponent(typeof(player));
        RB = (Rigidbody2D)this.GetComponent(typeof(Rigidbody2D));
        linearDrag = 0;
    }
    void FixedUpdate()
    {
        // Thrust applies only when the vertical axis reads exactly 1, so partial or reverse input
        // does nothing.
        if (Input.GetAxis("Vertical") == 1)
        {
            if (PlayerObject != null)
            {
                // Force is 5 × totalSpeed per second of fixed step; with totalSpeed 2 that is 10
                // times deltaTime.
                RB.AddForce(transform.up * (5 * player.totalSpeed) * Input.GetAxis("Vertical") * Time.deltaTime);
                player.playerDirection = transform.localRotation.eulerAngles.z;
            }
        }
        if (Input.GetAxis("Horizontal") != 0)
        {
            if (PlayerObject != null)
            {
                // Turns at 10 × totalMobility degrees per second; the axis is negated, so right
                // input turns clockwise.
                transform.RotateAround(PlayerObject.transform.position, Vector3.forward, 10 * player.totalMobility * -Input.GetAxis("Horizontal") * Time.deltaTime);
            }
        }
    }
    void Update()
    {
        // linearDrag is reset to 0 in Start. Values 1 and 2 select that drag, and any other value
        // gives 0.2.
        if (linearDrag == 1) RB.drag = 1;
        else if (linearDrag == 2) RB.drag = 2;
        else RB.drag = 0.2f;
        player.speedVector = RB.velocity;
    }
}
