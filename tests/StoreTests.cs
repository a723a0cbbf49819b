/*
 * Tests the docked store's tabs, stat upgrades, repairs, level purchases, part categories and
 * editor grid cells by sending Game.Run commands and checking the player's funds, stats and the
 * sprites and activity of objects. The constructor docks and opens the store before every test.
 * The expected numbers set the price rules: stat tiers cost 80, 200 and 500 and sell back for
 * half, repairs charge for missing points only, and levels and part categories need a second click
 * or enough funds before they are bought.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// Docked deep, with the store open.
public class StoreTests
{
    /// <summary>
    /// Runs before every test: a new game, one frame, the two foundry touches and the store click,
    /// so each test starts with the store open and 250 funds.
    /// </summary>
    public StoreTests()
    {
        Game.New();
        Game.Run("frames 1", "touch AcornPod foundryCenter", "touch AcornPod foundryInnerCollider", "click storeButton");
    }

    /// <summary>
    /// Each tab name also names its button ("&lt;name&gt;Button"), its page ("&lt;name&gt;") and
    /// its highlight ("&lt;name&gt;Active").
    /// </summary>
    static readonly string[] Tabs = { "weaponShop", "itemShop", "shipUpgrades", "shipCustomization" };
    /// <summary>
    /// Returns the tabs whose highlight is active, in Tabs order, so a correct state gives exactly
    /// one name and a reset store gives none.
    /// </summary>
    static string[] Highlighted() => Tabs.Where(t => Game.Active(t + "Active")).ToArray();

    [Fact]
    public void TabsShowTheirHighlightAndPageAndClosingTheStoreResetsThem()
    {
        Game.Run("click shipUpgradesButton", "frames 2");
        Assert.Equal(new[] { "shipUpgrades" }, Highlighted());
        Assert.True(Game.Active("shipUpgrades"));
        Game.Run("click weaponShopButton", "frames 2");
        Assert.Equal(new[] { "weaponShop" }, Highlighted());
        Assert.False(Game.Active("shipUpgrades"));
        Game.Run("click shipCustomizationButton", "frames 2");
        Assert.Equal(new[] { "shipCustomization" }, Highlighted());
        Assert.True(Game.Active("shipCustomization"));

        // Closing and reopening the store must clear both the highlight and the page that was
        // open.
        Game.Run("click storeCloseButton");
        Assert.False(Game.Active("store"));
        Game.Run("click storeButton", "frames 2");
        Assert.Empty(Highlighted());
        Assert.False(Game.Active("shipCustomization"));
    }

    [Fact]
    public void StatUpgradesCostByTierAndSellForHalf()
    {
        // The first health tier costs 80, so funds fall from 250 to 170 and health rises from 100
        // to 150 at once; selling it back refunds half, 40, which gives 210.
        Game.Run("click shipUpgradesButton", "frames 2", "click healthIncrement");
        Assert.Equal((170, 150), (player.Kascade, player.currentHealth));
        Assert.Contains("725,281: 150", Game.Run("frames 1", "gui"));
        Game.Run("click healthDecrement");
        Assert.Equal((210, 100, 0), (player.Kascade, player.currentHealth, player.HealthBonus));

        // 79 is one short of the 80 price, so the increment is refused and the decrement has
        // nothing to sell, which leaves both values unchanged.
        player.Kascade = 79;
        Game.Run("click attackIncrement", "click attackDecrement");
        Assert.Equal((79, 0), (player.Kascade, player.AttackBonus));

        player.Kascade = 2000;
        // The shield bonus is bought at once, but currentShield only catches up after a frame.
        Game.Run("click shieldIncrement");
        Assert.Equal((1, 0), (player.ShieldBonus, player.currentShield));
        Game.Run("frames 1");
        Assert.Equal(1, player.currentShield);

        // Without level 2 the speed bonus is capped at 4; 1920 is 2000 less the 80 paid for the
        // shield, so the refused speed click charged nothing.
        player.SpeedBonus = 4;
        Game.Run("click speedIncrement");
        Assert.Equal((4, 1920), (player.SpeedBonus, player.Kascade));
        // Owning level 2 raises the cap: speed 5 costs 200 (1920 down to 1720), and the cap holds
        // again at 10.
        player.level2Bought = 1;
        Game.Run("click speedIncrement");
        Assert.Equal((5, 1720), (player.SpeedBonus, player.Kascade));
        player.SpeedBonus = 10;
        Game.Run("click speedIncrement");
        Assert.Equal(10, player.SpeedBonus);
        // With level 3 the step to 11 costs 500 (1220); selling 11 refunds 250 and selling 10
        // refunds 100, half of each tier price, which ends at speed 9 with 1570.
        player.level3Bought = 1;
        Game.Run("click speedIncrement", "click speedDecrement", "click speedDecrement");
        Assert.Equal((9, 1220 + 250 + 100), (player.SpeedBonus, player.Kascade));
    }

    [Fact]
    public void RepairsChargeForWhatIsMissing()
    {
        // Health 20 out of 100 makes the health repair page show 80 missing.
        player.currentHealth = 20;
        player.HullBonus = 2;
        player.ShieldBonus = 2;
        Game.Run("click shipUpgradesButton", "frames 2", "click shipRepairHealthButton");
        Assert.True(Game.Active("repairHealth"));
        Assert.Contains("553,179: 80", Game.Run("gui"));
        // Each repaired health point costs one: 50 points cost 50, repair-all then buys only the
        // 30 missing for 30, and a further 50-point repair changes nothing at full health.
        Game.Run("click shipRepair50HealthButton");
        Assert.Equal((200, 70), (player.Kascade, player.currentHealth));
        Game.Run("frames 1", "click shipRepairAllHealthButton", "click shipRepair50HealthButton");
        Assert.Equal((170, 100), (player.Kascade, player.currentHealth));
        Game.Run("click shipRepairHealthBackButton");
        Assert.False(Game.Active("repairHealth"));

        // One hull point costs 50, taking the funds from 170 to 120.
        Game.Run("click shipRepairHullButton", "click shipRepair1HullButton", "click shipRepairHullBackButton");
        Assert.Equal((120, 1), (player.Kascade, player.currentHull));
        // Repair-all is all or nothing: 120 cannot pay for the last hull point plus two shield
        // points, so nothing changes; with 1000 the whole repair costs 150.
        Game.Run("frames 1", "click shipRepairAllButton");
        Assert.Equal((120, 1, 0), (player.Kascade, player.currentHull, player.currentShield));
        player.Kascade = 1000;
        Game.Run("click shipRepairAllButton");
        Assert.Equal((850, 2, 2), (player.Kascade, player.currentHull, player.currentShield));
    }

    [Fact]
    public void ALevelIsBoughtWithASecondClickWhileTheBuyBarRuns()
    {
        // The first click only arms the purchase: the button takes the buy sprite and the buy bar
        // appears.
        Game.Run("click shipCustomizationButton", "frames 2", "click level2Button");
        Assert.Equal("localLevelBuySprite", Game.Sprite("level2Button"));
        Assert.True(Game.Active("level2BuyPeriod"));
        // A second click while the bar runs buys only if the player can pay, and 250 is not
        // enough; after 150 more frames the bar ends and the button sprite returns.
        Game.Run("frames 10", "click level2Button");
        Assert.Equal((250, 0), (player.Kascade, player.level2Bought));
        Game.Run("frames 150");
        Assert.Equal("localLevelButtonSprite", Game.Sprite("level2Button"));
        Assert.False(Game.Active("level2BuyPeriod"));

        player.Kascade = 20000;
        // Level 3 cannot be bought before level 2, even with 20000.
        Game.Run("click level3Button", "click level3Button");
        Assert.Equal((20000, 0), (player.Kascade, player.level3Bought));
        // 160 frames let any open buy bar run out; level 2 then costs 5000, becomes selected,
        // moves the indicator onto its button and shows its grid, and level 3 afterwards costs
        // 10000.
        Game.Run("frames 160", "click level2Button", "click level2Button", "frames 1");
        Assert.Equal((15000, 1, 2), (player.Kascade, player.level2Bought, player.selectedLevel));
        Assert.True(Game.Find("levelIndicator").transform.position == Game.Find("level2Button").transform.position);
        Assert.True(Game.Active("level2Grid"));
        Game.Run("click level3Button", "click level3Button", "frames 1");
        Assert.Equal((5000, 1, 3), (player.Kascade, player.level3Bought, player.selectedLevel));
        Assert.True(Game.Active("level3Grid"));
    }

    [Fact]
    public void PartCategoriesAreBoughtOnceThenSelectedAndShowTheirMenu()
    {
        Game.Run("click shipCustomizationButton", "frames 2");
        Assert.True(Game.Active("bodiesLevel1Menu"));
        // Two clicks with 250 buy nothing; the single click with 1500 buys engines for 1000 and
        // switches to the engines menu.
        Game.Run("click enginesButton", "click enginesButton");
        Assert.Equal((250, 0), (player.Kascade, partMenuButtons.purchasedEngines));
        player.Kascade = 1500;
        Game.Run("click enginesButton", "frames 1");
        Assert.Equal((500, 1), (player.Kascade, partMenuButtons.purchasedEngines));
        Assert.True(Game.Active("enginesLevel1Menu"));
        Assert.False(Game.Active("bodiesLevel1Menu"));

        // Part menus follow selectedLevel, and engines, once bought, can be chosen again without
        // cost.
        player.selectedLevel = 2;
        Game.Run("click bodiesButton", "frames 1");
        Assert.True(Game.Active("bodiesLevel2Menu"));
        Game.Run("click enginesButton", "frames 1");
        Assert.Equal(500, player.Kascade);
        Assert.True(Game.Active("enginesLevel2Menu"));

        // Clicking a part's stats moves the indicator onto that part and sets description and
        // extended sprites named after it; switching category hides the indicator.
        Game.Run("click level1Button", "click bodiesButton", "frames 1", "click boosterPodStats");
        Assert.True(Game.Active("partStatsIndicator"));
        Assert.True(Game.Find("partStatsIndicator").transform.position == Game.Find("boosterPodStats").transform.position);
        Assert.Equal("boosterPodStatsDescription", Game.Sprite("partDescription"));
        Assert.Equal("boosterPodStatsExtended", Game.Sprite("extendedPart"));
        Game.Run("click bodiesButton");
        Assert.False(Game.Active("partStatsIndicator"));
    }

    [Fact]
    public void EditorCellsShowWhatTouchesThem()
    {
        // The expected cell sprites: magenta while AcornPod only touches a cell, and after
        // placing, the first cell turns green and the neighbouring cell red.
        Game.Run("click shipCustomizationButton", "frames 2", "touch Grid4_4 AcornPod");
        Assert.Equal("MagentaGrid", Game.Sprite("Grid4_4"));
        Game.Run("part Grid4_4 AcornPod", "touch Grid3_4 AcornPod", "part Grid3_4 AcornPod");
        Assert.Equal("GreenGrid", Game.Sprite("Grid4_4"));
        Assert.Equal("RedGrid", Game.Sprite("Grid3_4"));
        Game.Run("touch Grid4_3 shipEdge(Clone)");
        Assert.Equal("GreenGrid", Game.Sprite("Grid4_3"));
        Game.Run("part Grid4_3 shipEdge(Clone)");
        Assert.Equal("RedGrid", Game.Sprite("Grid4_3"));
        // An object without a collider cannot touch a cell: the command reports this and the cell
        // keeps its sprite.
        Assert.Contains("star1(Clone) has no collider", Game.Run("touch Grid4_3 star1(Clone)"));
        Assert.Equal("RedGrid", Game.Sprite("Grid4_3"));
    }
}
