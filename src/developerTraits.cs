/*
 * When the scene starts, this shows the grid object for each level bought and hides that level's
 * red ship marker. It also shows the developer indicator while player.persistance is 0.
 */
using UnityEngine;

[System.Serializable]
public class developerTraits : MonoBehaviour
{
    public GameObject PlayerObject;
    private player playerScript;
    //PLAYER STATS

    public GameObject level2GridObject;
    public GameObject shipLevel2Red;
    public GameObject level3GridObject;
    public GameObject shipLevel3Red;
    public GameObject developerMenuIndicator;

    // Start is called before the first frame update
    void Start()
    {
        playerScript = (player)PlayerObject.GetComponent(typeof(player));
        if (player.level2Bought == 1)
        {
            level2GridObject.SetActive(true);
            shipLevel2Red.SetActive(false);
        }
        if (player.level3Bought == 1)
        {
            level3GridObject.SetActive(true);
            shipLevel3Red.SetActive(false);
        }
        // The developer button sets persistance to 0 before a reload, so the indicator is restored
        // on the next scene.
        if(developerMenuIndicator.activeSelf == false && player.persistance == 0)
        {
            developerMenuIndicator.SetActive(true);
        }
    }
}
