using UnityEngine;

/// <summary>
/// Ship editor grid cell whose sprite reflects what currently overlaps its trigger.
/// </summary>
[System.Serializable]
public class gridTraits : MonoBehaviour
{
    public Sprite RedGrid;
    public Sprite GreenGrid;
    public Sprite MagentaGrid;

    public void OnTriggerEnter2D(Collider2D collider)
    {
        // when collider is a ship part
        if (collider.gameObject.tag == "shipPart")
        {
            // change sprite to magenta
            this.GetComponent<SpriteRenderer>().sprite = MagentaGrid;
        }
        // when collider is the edge of the ship editor
        if (collider.gameObject.tag == "shipEdge")
        {
            // change sprite to green
            this.GetComponent<SpriteRenderer>().sprite = GreenGrid;
        }

    }

    public void OnTriggerExit2D(Collider2D collider)
    {
        // when collider is a ship part
        if (collider.gameObject.tag == "shipPart")
        {
            // change sprite to red
            this.GetComponent<SpriteRenderer>().sprite = RedGrid;
            // if this object is Grid4_4
            // change back to green sprite
            if (this.name == "Grid4_4")
                this.GetComponent<SpriteRenderer>().sprite = GreenGrid;
        }
        // when collider is the edge of the ship editor
        if (collider.gameObject.tag == "shipEdge")
        {
            // change sprite to red
            this.GetComponent<SpriteRenderer>().sprite = RedGrid;
        }

    }
}
