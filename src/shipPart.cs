using UnityEngine;

[System.Serializable]
public class shipPart : MonoBehaviour
{
    public GameObject PlayerObject;
    private player playerScript;
    public GameObject shipEdgeObject;
    private Vector3 tempVector;
    private GameObject tempObject;

    void Start()
    {
        playerScript = (player)PlayerObject.GetComponent(typeof(player));
        tempVector = transform.position;
        if(this.name == "AcornPod")
        {
            // Adds to static base stats each time an AcornPod starts, and OnDestroy resets them
            // only when the player is destroyed.
            player.Speed+=1;
            player.Mobility+=1;
            tempVector.x = tempVector.x - 0.087f;
            Instantiate(shipEdgeObject, tempVector, Quaternion.Euler(0, 0, 90), this.gameObject.transform);
            tempVector.x = tempVector.x + 0.174f;
            Instantiate(shipEdgeObject, tempVector, Quaternion.Euler(0, 0, -90), this.gameObject.transform);
            tempVector.x = transform.position.x;
            tempVector.y = tempVector.y - 0.087f;
            Instantiate(shipEdgeObject, tempVector, Quaternion.Euler(0, 0, 180), this.gameObject.transform);
        }
            
    }
    void Update()
    {
        if (player.currentHealth <= 0)
        {
            this.gameObject.SetActive(false);
        }
    }
    void OnTriggerEnter2D(Collider2D temp)
    {
        if(temp.gameObject.tag == "Destructible" || temp.gameObject.tag == "asteroidParticle") 
        {
            int tempDamage = 0;

            if (temp.gameObject.name == "smallAsteroid(Clone)")
            {
                tempDamage = 100;
            }
            if (temp.gameObject.name == "mediumAsteroid(Clone)")
            {
                tempDamage = 300;
            }
            if (temp.gameObject.name == "largeAsteroid(Clone)")
            {
                tempDamage = 500;
            }
            if (temp.gameObject.name == "asteroidPieceSmall1(Clone)" || temp.gameObject.name == "asteroidPieceSmall2(Clone)" || temp.gameObject.name == "asteroidPieceSmall3(Clone)")
            {
                tempDamage = 50;
            }
            if (temp.gameObject.name == "asteroidPiece1(Clone)" || temp.gameObject.name == "asteroidPiece2(Clone)" || temp.gameObject.name == "asteroidPiece3(Clone)")
            {
                tempDamage = 80;
            }
            if (temp.gameObject.name == "asteroidPieceLarge1(Clone)" || temp.gameObject.name == "asteroidPieceLarge2(Clone)" || temp.gameObject.name == "asteroidPieceLarge3(Clone)")
            {
                tempDamage = 200;
            }

            // While hull remains, damage is halved and each hit uses one hull point, so a medium
            // asteroid costs 150 health instead of 300.
            if(player.currentHull > 0) { tempDamage = tempDamage / 2; player.currentHull--;}
            player.currentHealth -= tempDamage;
        }
        // The ore stays in space when the hold is full, so it can be collected later.
        if(temp.gameObject.tag == "Ore" && player.heldOre < player.totalCargo)
        {
            if (temp.gameObject.name == "copperOre(Clone)") player.Copper++;
            if (temp.gameObject.name == "silverOre(Clone)") player.Silver++;
            if (temp.gameObject.name == "goldOre(Clone)") player.Gold++;
            if (temp.gameObject.name == "diamondOre(Clone)") player.Diamond++;
            if (temp.gameObject.name == "uraniumOre(Clone)") player.Uranium++;
            if (temp.gameObject.name == "siliconOre(Clone)") player.Silicon++;
            if (temp.gameObject.name == "crystalOre(Clone)") player.Crystal++;
            if (temp.gameObject.name == "magnesiumOre(Clone)") player.Magnesium++;
            if (temp.gameObject.name == "fluoriteOre(Clone)") player.Fluorite++;
            // Counted even if the name matches no ore type, so an unknown ore still fills a cargo
            // slot.
            player.heldOre++;
            Destroy(temp.gameObject);
        }
    }
}
