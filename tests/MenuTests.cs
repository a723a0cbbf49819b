/*
 * Tests the main menu by driving the game through text commands with Game.Run and then checking
 * which objects are active, what the player holds and what the GUI shows. Game.New in the
 * constructor gives every test a fresh game, and the menu, developer mode and restart buttons are
 * then tested one after another.
 */
using Xunit;

public class MenuTests
{
    /// <summary>
    /// xUnit creates a new instance for each test, so Game.New runs before every test and no state
    /// carries over between tests.
    /// </summary>
    public MenuTests() => Game.New();

    [Fact]
    public void TheMenuButtonTogglesTheMenuAndHidesTheStore()
    {
        // Touching the foundry colliders with AcornPod docks the ship so that storeButton can open
        // the store; opening the menu must then hide the store and its close button.
        Game.Run("frames 1", "touch AcornPod foundryCenter", "touch AcornPod foundryInnerCollider", "click storeButton", "click menuButton");
        Assert.True(Game.Active("largeMenu"));
        Assert.False(Game.Active("store"));
        Assert.False(Game.Active("storeCloseButton"));
        Game.Run("click menuButton");
        Assert.False(Game.Active("largeMenu"));
        Game.Run("click menuButton", "click closeMenuButton");
        Assert.False(Game.Active("largeMenu"));
    }

    [Fact]
    public void DeveloperModeKeepsFundsOreAndLevelsAcrossARestartUntilItIsTurnedOff()
    {
        Game.Run("frames 1", "click menuButton", "click developerMenuButton");
        // Turning developer mode on replaces the funds with 150250 straight away.
        Assert.Equal(150250, player.Kascade);
        Assert.True(Game.Active("developerMenuIndicator"));
        player.Copper = 3;
        player.level2Bought = 1;
        // Keeps the ship from before the restart; afterwards it must compare equal to null under
        // Unity's object equality, which shows the old ship was destroyed and not reused.
        var ship = Game.Find("Player");

        Game.Run("click restartButton", "frames 1");
        Assert.True(ship == null);
        Assert.Equal((150250, 3, 1), (player.Kascade, player.Copper, player.level2Bought));
        Assert.True(Game.Active("developerMenuIndicator"));
        // With level2Bought kept at 1, the restarted game must already show the level 2 grid and
        // the level markers for levels 2 and 3 in their bought and unbought states.
        Assert.True(Game.Find("level2Grid").activeSelf);
        Assert.False(Game.Find("shipLevel2Red").activeSelf);
        Assert.True(Game.Find("shipLevel3Red").activeSelf);

        // Clicking the indicator turns developer mode off and zeroes the funds at once; the next
        // restart then starts from 250 funds with copper and level2Bought back at 0.
        Game.Run("click developerMenuIndicator");
        Assert.Equal(0, player.Kascade);
        Assert.False(Game.Active("developerMenuIndicator"));
        Game.Run("click menuButton", "click restartButton", "frames 1");
        Assert.Equal((250, 0, 0), (player.Kascade, player.Copper, player.level2Bought));
        Assert.False(Game.Active("developerMenuIndicator"));
    }

    [Fact]
    public void ARestartWithoutDeveloperModeStartsANewGame()
    {
        player.Copper = 2;
        player.heldOre = 2;
        // Two copper and two held ore are sold, then speed and mobility are bought; the readout at
        // 725,365 goes up to 3, and after the restart it must be back at 2 with both bonuses and
        // copper at 0.
        Game.Run("frames 1", "touch AcornPod foundryCenter", "touch AcornPod foundryInnerCollider", "click sellOreButton", "click sellAllButton",
            "click storeButton", "click shipUpgradesButton", "frames 2", "click speedIncrement", "click mobilityIncrement", "frames 1");
        Assert.Contains("725,365: 3", Game.Run("gui"));

        Game.Run("click menuButton", "click restartButton", "frames 1");
        var gui = Game.Run("gui");
        Assert.Contains("725,323: 2", gui);
        Assert.Contains("725,365: 2", gui);
        Assert.Contains("171,577: 250", gui);
        Assert.Equal((0, 0, 0), (player.SpeedBonus, player.MobilityBonus, player.Copper));
    }
}
