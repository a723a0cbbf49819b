/*
 * One click handler is shared by several buttons, and each branch is chosen by the GameObject's
 * name.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

[System.Serializable]
public class menuButtons : MonoBehaviour
{
    public GameObject PlayerObject;
    private player playerScript;
    public GameObject largeMenuObject;
    public GameObject storeObject;
    public GameObject closeStoreButtonObject;
    public GameObject developerMenuIndicator;
    void Start()
    {
        playerScript = (player)PlayerObject.GetComponent(typeof(player));
    }
    void OnMouseDown()
    {
        if(this.name == "restartButton")
        {
            // Reloading destroys the player, whose OnDestroy resets stats; what else it resets
            // depends on persistance.
            SceneManager.LoadScene(0);
        }
        // Opening the large menu also closes the store and its close button, so only one panel
        // shows at a time.
        if (this.name == "menuButton") { if (largeMenuObject.activeSelf != true) { largeMenuObject.SetActive(true); storeObject.SetActive(false); closeStoreButtonObject.SetActive(false); } else if (largeMenuObject.activeSelf == true) { largeMenuObject.SetActive(false); } }
        if (this.name == "closeMenuButton") { largeMenuObject.SetActive(false); }
        // Adds 150000 Kascade and sets persistance to 0, so player.OnDestroy keeps currency, ores,
        // bonuses and levels across reloads.
        if(this.name == "developerMenuButton") { player.Kascade += 150000; player.persistance = 0; developerMenuIndicator.SetActive(true); }
        if (this.name == "developerMenuIndicator") { player.Kascade = 0; player.persistance = 1; developerMenuIndicator.SetActive(false); }
    }
}
