using UnityEngine;

/// <summary>
/// Shot that inherits part of the ship's speed and spawns debris on impact.
/// </summary>
[System.Serializable]
public class projectileMovement : MonoBehaviour
{
    public GameObject PlayerObject;
    public GameObject weaponDust;
    public GameObject weaponParticle;
    private player playerScript;
    private System.Random rand;

    public float Speed;
    public float Life;

    // used to get the overall speed of the player
    private float overallSpeed;
    // used to get the rotation of the bullet
    private float rotation;
    // used to get the speed of the bullet
    private float relativeSpeed;
    // used to get the difference between the player and the bullet's rotation
    private float rotationDifference;

    // initial state of the bullet
    virtual public void Start()
    {
        playerScript = (player)PlayerObject.GetComponent(typeof(player));
        rotation = this.transform.rotation.z;
        // A Life of 0 or less means the shot is never destroyed by time.
        if (Life > 0)
        {
            Destroy(this.gameObject, Life);
        }
    }

    virtual public void Update()
    {
        // do rotation math
        rotationMath();

        // move the bullet
        this.transform.Translate(Vector3.up * (relativeSpeed * Time.deltaTime));
    }

    // rotation math of the bullet
    virtual public void rotationMath()
    {
        // get player's speed * player's velocity + speed of player strafe
        overallSpeed = player.Speed * (Mathf.Abs(player.speedVector.y)) + (Mathf.Abs(player.speedVector.x));
        // get rotation difference between player and bullet
        rotationDifference = (Mathf.Abs(player.playerDirection - this.transform.localRotation.eulerAngles.z)) / 180;
        // Folds angles above 180° back, so 350° reads as 10°.
        if (rotationDifference > 1)
            rotationDifference = Mathf.Abs(2 - rotationDifference);
        rotationDifference = Mathf.Abs(1 - rotationDifference);
        // get relative speed of shooting with player's overal speed and rotation
        relativeSpeed = overallSpeed * rotationDifference + Speed;
    }

    // when the bullet hits a destructible
    virtual public void OnTriggerEnter2D(Collider2D collider)
    {
        int maxParticles = 50;
        int maxWeaponParticles = 10;

        if (collider.gameObject.tag == "Destructible" || collider.gameObject.tag == "asteroidParticle")
        {
            // Loops run from the count down to 0 inclusive, so 51 dust and 11 particles spawn.
            for (; maxParticles >= 0; maxParticles--)
                Instantiate(weaponDust, this.transform.position, Quaternion.Euler(0, 0, this.transform.rotation.eulerAngles.z + UnityEngine.Random.Range(-25f, 25f)));
            for (; maxWeaponParticles >= 0; maxWeaponParticles--)
                Instantiate(this.weaponParticle, this.transform.position, Quaternion.Euler(0, 0, UnityEngine.Random.Range(0f, 360f)));

            // delete object
            Destroy(this.gameObject);

        }

    }
}
