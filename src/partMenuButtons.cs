/*
 * Runs the part category buttons and part stats entries of the ship menu, choosing behaviour by
 * the object's name and tag. A category button whose part is owned moves the shared indicator onto
 * itself. Each category button's Update then shows only the level menu matching
 * player.selectedLevel, and only while the indicator sits on that button. An unowned category uses
 * a two-click purchase: buyButton swaps in the buy sprite and starts buyTimer, and a second click
 * before the timer ends spends 1000 Kascade. Purchase flags are static, so every button instance
 * reads the same values.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class partMenuButtons : MonoBehaviour
{

    public GameObject PlayerObject;
    private player playerScript;

    public GameObject buttonIndicatorObject;
    public GameObject partStatsIndicatorObject;
    public GameObject localPartLevel1Menu;
    public GameObject localPartLevel2Menu;
    public GameObject localPartLevel3Menu;
    public GameObject localBuyPeriod;
    public Sprite localButtonSprite;
    public Sprite localBuySprite;
    public GameObject statsIndicatorObject;

    public GameObject partDescriptionObject;
    public Sprite partDescriptionSprite;
    public GameObject extendedPartObject;
    public Sprite extendedPartSprite;

    /// <summary>
    /// Purchase flags are read as 0 or 1 and shared across all instances; bodies start at 1, and
    /// OnMouseDown never sends the bodies button to the buy flow.
    /// </summary>
    [System.NonSerialized]
    public static int purchasedBodies = 1;   // bodies will always be equipped by default
    [System.NonSerialized]
    public static int purchasedWings = 0;
    [System.NonSerialized]
    public static int purchasedEngines = 0;
    [System.NonSerialized]
    public static int purchasedMisc = 0;

    /// <summary>
    /// Set to 1 while buyTimer runs, so repeated clicks inside the window do not start a second
    /// coroutine.
    /// </summary>
    private int buttonPressed = 0;
    /// <summary>
    /// Length of the purchase window in seconds; buyTime counts up to it.
    /// </summary>
    private float maxBuyTime = 3f;
    private float buyTime = 0;
    private float scaleFactor;

    // Use this for initialization
    virtual public void Start()
    {
        playerScript = (player)PlayerObject.GetComponent(typeof(player));
    }

    // Update is called once per frame
    virtual public void Update()
    {
        if (this.tag != "partStats")
        {
            // All three menus are hidden every frame and at most one is shown again, so changing
            // selectedLevel or moving the indicator away takes effect on the next frame.
            localPartLevel1Menu.SetActive(false);
            localPartLevel2Menu.SetActive(false);
            localPartLevel3Menu.SetActive(false);

            // The indicator is moved by copying this button's position, which is what makes this
            // equality hold for the selected button.
            if (buttonIndicatorObject.transform.position == this.transform.position)
            {
                if (player.selectedLevel == 1)
                    localPartLevel1Menu.SetActive(true);
                else if (player.selectedLevel == 2)
                    localPartLevel2Menu.SetActive(true);
                else if (player.selectedLevel == 3)
                    localPartLevel3Menu.SetActive(true);
            }
        }
    }

    virtual public void OnMouseDown()
    {
        // Bodies Button
        if (this.name == "bodiesButton")
        {
            partStatsIndicatorObject.SetActive(false);
            buttonIndicatorObject.transform.position = this.transform.position;
        }
        // Engines Button
        if (this.name == "enginesButton")
        {
            if (purchasedEngines == 1)
            {
                partStatsIndicatorObject.SetActive(false);
                buttonIndicatorObject.transform.position = this.transform.position;
            }
            else if (purchasedEngines == 0)
            {
                buyButton();
            }
        }
        // Wings Button
        if (this.name == "wingsButton")
        {
            if (purchasedWings == 1)
            {
                partStatsIndicatorObject.SetActive(false);
                buttonIndicatorObject.transform.position = this.transform.position;
            }
            else if (purchasedWings == 0)
            {
                buyButton();
            }
        }
        // Misc Button
        if (this.name == "miscButton")
        {
            if (purchasedMisc == 1)
            {
                partStatsIndicatorObject.SetActive(false);
                buttonIndicatorObject.transform.position = this.transform.position;
            }
            else if (purchasedMisc == 0)
            {
                buyButton();
            }
        }

        // Part Stats Indicator
        if (this.tag == "partStats")
        {
            statsIndicatorObject.transform.position = this.gameObject.transform.position;
            statsIndicatorObject.gameObject.SetActive(true);

            partDescriptionObject.GetComponent<SpriteRenderer>().sprite = partDescriptionSprite;
            extendedPartObject.GetComponent<SpriteRenderer>().sprite = extendedPartSprite;
        }
    }
        
    /// <summary>
    /// Clears a pending purchase, so the button reappears with its normal sprite, no bar and a
    /// fresh window; bodies and stats entries are skipped because they never enter the buy flow.
    /// </summary>
    public void OnDisable()
    {
        if (this.name != "bodiesButton" && this.tag != "partStats")
        {
            buyTime = 0;
            buttonPressed = 0;
            localBuyPeriod.SetActive(false);
            this.GetComponent<SpriteRenderer>().sprite = localButtonSprite;
        }
    }

    /// <summary>
    /// The purchase check runs before the timer check. The first click finds the normal sprite, so
    /// it only starts the window; a later click during the window finds the buy sprite and buys if
    /// Kascade is at least 1000. For example, clicking at 0s and again at 1s with 1500 Kascade
    /// leaves 500 and sets the flag, and the running timer still resets the sprite when it
    /// finishes.
    /// </summary>
    public void buyButton()
    {
        // purchase
        if (this.GetComponent<SpriteRenderer>().sprite == localBuySprite && player.Kascade >= 1000)
        {
            if (this.name == "wingsButton")
                purchasedWings = 1;
            if (this.name == "enginesButton")
                purchasedEngines = 1;
            if (this.name == "miscButton")
                purchasedMisc = 1;

            player.Kascade -= 1000;
            buttonIndicatorObject.transform.position = this.transform.position;
            partStatsIndicatorObject.SetActive(false);
            localBuyPeriod.SetActive(false);
            this.GetComponent<SpriteRenderer>().sprite = localButtonSprite;
        }


        // if buy timer is not active
        if (buttonPressed == 0)
        {
            // set bool to YES: buy timer active
            buttonPressed = 1;

            // change to purchase sprite
            this.GetComponent<SpriteRenderer>().sprite = localBuySprite;

            // start timer for purchase
            StartCoroutine(buyTimer());

        }
    }

    public IEnumerator buyTimer()
    {
        // activate purchasing bar
        localBuyPeriod.SetActive(true);

        // wait for maxBuyTime
        while (buyTime <= maxBuyTime)
        {
            // increment time
            buyTime += Time.deltaTime;
            // Grows the bar from 0 to 21.2 in x; at 1.5 of 3 seconds the scale is 0.5 * 21.2 =
            // 10.6.
            scaleFactor = (buyTime / maxBuyTime) * 21.2f;
            localBuyPeriod.transform.localScale = new Vector3(scaleFactor, 1, 1);
            // wait one frame
            yield return null;
        }

        // reset the time
        buyTime = 0;
        // set bool to NO because purchasing is done - buy timer completed
        buttonPressed = 0;

        // deactivate purchasing bar
        localBuyPeriod.SetActive(false);
        // reset back to the normal sprite
        this.GetComponent<SpriteRenderer>().sprite = localButtonSprite;

    }

}
