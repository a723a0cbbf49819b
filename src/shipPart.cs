/*
 * A piece of the ship that applies collision damage, collects ore and hides itself once health
 * reaches zero. It writes all results into player's static fields. The AcornPod part also adds
 * speed and mobility and builds three edge objects around itself when it starts.
 */
using UnityEngine;

[System.Serializable]
public class shipPart : MonoBehaviour
{
    public GameObject PlayerObject;
    private player playerScript;
    public GameObject shipEdgeObject;
    private Vector3 edgePosition;
    private GameObject tempObject;

    void Start()
    {
        playerScript = (player)PlayerObject.GetComponent(typeof(player));
        edgePosition = transform.position;
        // The increments go to base stats, which player.OnDestroy puts back to 1 on the next
        // reload.
        if(this.name == "AcornPod")
        {
            player.Speed+=1;
            player.Mobility+=1;
            // Edges go 0.087 to the left (rotated 90), 0.087 to the right (−0.087 + 0.174, rotated
            // −90) and 0.087 below (rotated 180). All are parented to this part.
            edgePosition.x = edgePosition.x - 0.087f;
            Instantiate(shipEdgeObject, edgePosition, Quaternion.Euler(0, 0, 90), this.gameObject.transform);
            edgePosition.x = edgePosition.x + 0.174f;
            Instantiate(shipEdgeObject, edgePosition, Quaternion.Euler(0, 0, -90), this.gameObject.transform);
            edgePosition.x = transform.position.x;
            edgePosition.y = edgePosition.y - 0.087f;
            Instantiate(shipEdgeObject, edgePosition, Quaternion.Euler(0, 0, 180), this.gameObject.transform);
        }
            
    }
    void Update()
    {
        // Every part checks the shared health, so all parts hide together.
        if (player.currentHealth <= 0)
        {
            this.gameObject.SetActive(false);
        }
    }
    void OnTriggerEnter2D(Collider2D collider)
    {
        if(collider.gameObject.tag == "Destructible" || collider.gameObject.tag == "asteroidParticle") 
        {
            // Damage is looked up by the clone name of the colliding object; any name not listed
            // deals 0.
            int damage = 0;

            if (collider.gameObject.name == "smallAsteroid(Clone)")
            {
                damage = 100;
            }
            if (collider.gameObject.name == "mediumAsteroid(Clone)")
            {
                damage = 300;
            }
            if (collider.gameObject.name == "largeAsteroid(Clone)")
            {
                damage = 500;
            }
            if (collider.gameObject.name == "asteroidPieceSmall1(Clone)" || collider.gameObject.name == "asteroidPieceSmall2(Clone)" || collider.gameObject.name == "asteroidPieceSmall3(Clone)")
            {
                damage = 50;
            }
            if (collider.gameObject.name == "asteroidPiece1(Clone)" || collider.gameObject.name == "asteroidPiece2(Clone)" || collider.gameObject.name == "asteroidPiece3(Clone)")
            {
                damage = 80;
            }
            if (collider.gameObject.name == "asteroidPieceLarge1(Clone)" || collider.gameObject.name == "asteroidPieceLarge2(Clone)" || collider.gameObject.name == "asteroidPieceLarge3(Clone)")
            {
                damage = 200;
            }

            // Each hit with hull left halves the damage with integer division and uses one hull
            // point. A medium asteroid with hull 3 deals 150 and leaves hull 2.
            if(player.currentHull > 0) { damage = damage / 2; player.currentHull--;}
            player.currentHealth -= damage;
        }
        // Ore is collected only while heldOre is below totalCargo, so with cargo 5 a sixth ore
        // stays in the world. heldOre counts every collected Ore-tagged object, even one whose
        // name matches none of the types.
        if(collider.gameObject.tag == "Ore" && player.heldOre < player.totalCargo)
        {
            if (collider.gameObject.name == "copperOre(Clone)") player.Copper++;
            if (collider.gameObject.name == "silverOre(Clone)") player.Silver++;
            if (collider.gameObject.name == "goldOre(Clone)") player.Gold++;
            if (collider.gameObject.name == "diamondOre(Clone)") player.Diamond++;
            if (collider.gameObject.name == "uraniumOre(Clone)") player.Uranium++;
            if (collider.gameObject.name == "siliconOre(Clone)") player.Silicon++;
            if (collider.gameObject.name == "crystalOre(Clone)") player.Crystal++;
            if (collider.gameObject.name == "magnesiumOre(Clone)") player.Magnesium++;
            if (collider.gameObject.name == "fluoriteOre(Clone)") player.Fluorite++;
            player.heldOre++;
            Destroy(collider.gameObject);
        }
    }
}
