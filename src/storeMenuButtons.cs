/*
 * Runs the store's tab buttons and level buttons, each chosen by its object name. A tab click
 * writes 1 to 4 into the static buttonPressed. While that value is nonzero, every instance's
 * Update starts resetMenus, which hides that instance's highlight and menu and lets only the
 * matching tab show its own, so the tabs switch without referencing each other. Level buttons set
 * player.selectedLevel or, when the level is not owned, use a two-click buy window driven by
 * buyLevel and buyTimer.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class storeMenuButtons : MonoBehaviour
{
    public GameObject PlayerObject;
    private player playerScript;

    public GameObject localButtonActiveObject;
    public GameObject localMenuObject;

    public GameObject partStatsIndicatorObject;
    public GameObject levelIndicatorObject;

    public GameObject localLevelBuyPeriod;
    public Sprite localLevelButtonSprite;
    public Sprite localLevelBuySprite;
    public GameObject localLevelIndicatorObject;
    public Sprite localLevelIndicatorSprite;
    /// <summary>
    /// 1 while buyTimer runs; prevents buyLevel from starting a second window.
    /// </summary>
    private int levelButtonPressed = 0;

    /// <summary>
    /// Window length in seconds; it is an int, but buyTime is a float, so the scale division in
    /// buyTimer stays fractional.
    /// </summary>
    private int maxBuyTime = 3;
    private float buyTime = 0;
    private float scaleFactor;

    /// <summary>
    /// Which tab was clicked, 1 to 4, or 0 when no switch is pending; shared by every instance.
    /// </summary>
    [System.NonSerialized]
    public static int buttonPressed = 0;

    // Update is called once per frame
    virtual public void Update()
    {
        // Every instance reacts in the same frame, so each one hides its own objects before the
        // matching tab shows its pair again.
        if (storeMenuButtons.buttonPressed != 0)
            StartCoroutine(resetMenus());
    }

    virtual public void OnMouseDown()
    {
        // Weapons Shop Button
        if (this.name == "weaponShopButton")
        {
            storeMenuButtons.buttonPressed = 1;
        }
        // Item Shop Button
        if (this.name == "itemShopButton")
        {
            storeMenuButtons.buttonPressed = 2;
        }
        // Ship Upgrades Button
        if (this.name == "shipUpgradesButton")
        {
            storeMenuButtons.buttonPressed = 3;
        }
        // Ship Customization Button
        if (this.name == "shipCustomizationButton")
        {
            storeMenuButtons.buttonPressed = 4;
        }

        // Level Buttons
        // Level1
        if (this.name == "level1Button")
        {
            // Level 1 needs no purchase, so it is selected directly.
            player.selectedLevel = 1;
            partStatsIndicatorObject.SetActive(false);
            levelIndicatorObject.transform.position = this.transform.position;
        } // end of level1
        // Level2
        else if (this.name == "level2Button")
        {

            if (player.level2Bought == 1)
            {
                player.selectedLevel = 2;
                partStatsIndicatorObject.SetActive(false);
                levelIndicatorObject.transform.position = this.transform.position;
            }
            else if (player.level2Bought == 0)
            {
                // An unowned level goes to buyLevel, where the first click only opens the buy
                // window.
                buyLevel();
            }
        } // end of level2
        // Level3
        else if (this.name == "level3Button")
        {
            if (player.level3Bought == 1)
            {
                player.selectedLevel = 3;
                partStatsIndicatorObject.SetActive(false);
                levelIndicatorObject.transform.position = this.transform.position;
            }
            else if (player.level3Bought == 0)
            {
                buyLevel();
            }
        } // end of level3

    }

    /// <summary>
    /// Resets any pending level purchase so the button reappears with its normal sprite and an
    /// empty window; level 1 and the tab buttons are excluded because they never enter the buy
    /// flow.
    /// </summary>
    public void OnDisable()
    {
        // Level Button
        if (this.name != "level1Button"
             && this.name != "weaponShopButton"
                 && this.name != "itemShopButton"
                 && this.name != "shipUpgradesButton"
                 && this.name != "shipCustomizationButton")
        {
            buyTime = 0;
            levelButtonPressed = 0;
            localLevelBuyPeriod.SetActive(false);
            this.GetComponent<SpriteRenderer>().sprite = localLevelButtonSprite;
        }
    }

    /// <summary>
    /// A click buys only while the buy sprite is showing, that is, within the window opened by an
    /// earlier click. Level 2 costs 5000; level 3 costs 10000 and also needs level 2, so clicking
    /// level 3 first just lets the window run out. A purchase also selects the new level and moves
    /// the level indicator onto this button.
    /// </summary>
    public void buyLevel()
    {
        // purchase
        if (this.GetComponent<SpriteRenderer>().sprite == localLevelBuySprite)
        {
            if (this.name == "level2Button" && player.Kascade >= 5000)
            {
                player.level2Bought = 1;
                player.selectedLevel = 2;
                player.Kascade -= 5000;
                levelIndicatorObject.transform.position = this.transform.position;
                localLevelIndicatorObject.GetComponent<SpriteRenderer>().sprite = localLevelIndicatorSprite;
                this.GetComponent<SpriteRenderer>().sprite = localLevelButtonSprite;
                localLevelBuyPeriod.SetActive(false);
                partStatsIndicatorObject.SetActive(false);
            }
            if (this.name == "level3Button" && player.Kascade >= 10000 && player.level2Bought == 1)
            {
                player.level3Bought = 1;
                player.selectedLevel = 3;
                player.Kascade -= 10000;
                levelIndicatorObject.transform.position = this.transform.position;
                localLevelIndicatorObject.GetComponent<SpriteRenderer>().sprite = localLevelIndicatorSprite;
                this.GetComponent<SpriteRenderer>().sprite = localLevelButtonSprite;
                localLevelBuyPeriod.SetActive(false);
                partStatsIndicatorObject.SetActive(false);
            }
        }

        // if buy timer is not active
        if (levelButtonPressed == 0)
        {
            // set bool to YES: buy timer active
            levelButtonPressed = 1;

            // change to purchase sprite
            this.GetComponent<SpriteRenderer>().sprite = localLevelBuySprite;

            // start timer for purchase
            StartCoroutine(buyTimer());

        }


    }

    public IEnumerator buyTimer()
    {
        // activate purchasing bar
        localLevelBuyPeriod.SetActive(true);

        // wait for maxBuyTime
        while (buyTime <= maxBuyTime)
        {
            // increment time
            buyTime += Time.deltaTime;
            // Bar x-scale grows from 0 to 15; at 1.5 of 3 seconds it is 0.5 * 15 = 7.5.
            scaleFactor = (buyTime / maxBuyTime) * 15;
            localLevelBuyPeriod.transform.localScale = new Vector3(scaleFactor, 1, 1);
            // wait one frame
            yield return null;
        }

        // reset the time
        buyTime = 0;
        // set bool to NO because purchasing is done - buy timer completed
        levelButtonPressed = 0;

        // deactivate purchasing bar
        localLevelBuyPeriod.SetActive(false);
        // reset back to the normal sprite
        this.GetComponent<SpriteRenderer>().sprite = localLevelButtonSprite;

    }

    /// <summary>
    /// Hides this instance's pair first, then shows it again only if this is the clicked tab. The
    /// matching tab waits one frame before clearing buttonPressed, so every instance's Update in
    /// the click frame has already seen the nonzero value and hidden its menu.
    /// </summary>
    public IEnumerator resetMenus()
    {

        // PART 1
        // put all items in this group
        if (localButtonActiveObject != null)
            localButtonActiveObject.SetActive(false);

        // put all the menu objects in this group
        if (localMenuObject != null)
            localMenuObject.SetActive(false);

        // PART 2
        // if the buttonPressed corresponds to the correct button,
        // activate the object related to it
        if ((storeMenuButtons.buttonPressed == 1 && this.name == "weaponShopButton")
            || (storeMenuButtons.buttonPressed == 2 && this.name == "itemShopButton")
            || (storeMenuButtons.buttonPressed == 3 && this.name == "shipUpgradesButton")
            || (storeMenuButtons.buttonPressed == 4 && this.name == "shipCustomizationButton"))
        {
            localButtonActiveObject.SetActive(true);
            if (localMenuObject != null)
                localMenuObject.SetActive(true);
            yield return null;
            storeMenuButtons.buttonPressed = 0;
        }



    }
}
