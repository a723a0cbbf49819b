using UnityEngine;

/// <summary>
/// Keeps the bigger-level editor grids visible only while the matching level is owned, checked
/// every frame.
/// </summary>
[System.Serializable]
public class shipEditorTraits : MonoBehaviour
{
    public GameObject PlayerObject;
    private player playerScript;

    public GameObject level2GridObject;
    public GameObject level3GridObject;

    // Use this for initialization
    virtual public void Start()
    {
        playerScript = (player)PlayerObject.GetComponent(typeof(player));
    }

    // Update is called once per frame
    virtual public void Update()
    {
        // activate grids of bigger levels bought
        if (player.level2Bought == 1)
            level2GridObject.SetActive(true);
        else
            level2GridObject.SetActive(false);

        if (player.level3Bought == 1)
            level3GridObject.SetActive(true);
        else
            level3GridObject.SetActive(false);
    }
}
