/*
 * Checks flight, space spawning, the HUD and the foundry. Each test drives axes, frames and
 * contacts in Program.Do's command syntax, then reads positions, counts, GUI label lines and
 * static player fields. Each test begins from a fresh game built in the constructor, and several
 * set statics such as Kascade and Copper before their first frame.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class FlightAndFoundryTests
{
    public FlightAndFoundryTests() => Game.New();

    [Fact]
    public void ThrustMovesTheShipAlongItsHeadingAndSteeringTurnsIt()
    {
        Game.Run("frames 1", "axis Vertical 0.5", "frames 50");
        // Half thrust leaves the ship in place to three decimals.
        Assert.Equal(0, Game.Find("Player").transform.position.y, 3);

        Game.Run("axis Vertical 1", "frames 300");
        var ship = Game.Find("Player").transform;
        Assert.InRange(ship.position.y, 15, 35);
        Assert.Equal(0, ship.position.x, 3);
        // The pod, a child of the ship, moves with it.
        Assert.Equal(ship.position.y, Game.Find("AcornPod").transform.position.y, 3);

        Game.Run("axis Vertical 0", "axis Horizontal 1", "frames 50");
        // Steering right for 50 frames turns the ship 20 degrees clockwise, which reads as 340.
        Assert.Equal(340, ship.rotation.eulerAngles.z, 1);
        Game.Run("axis Horizontal 0", "axis Vertical 1", "frames 50");
        Assert.True(ship.position.x > 0);
    }

    [Fact]
    public void TheShipsEdgesStandOnThePodWhereverItStarts()
    {
        Game.Find("Player").transform.position = new Vector3(5, 3);
        Game.Run("frames 1");
        // Even when the ship is moved before its first frame, three edge clones land on the pod's
        // column, near x = 5.
        Assert.Equal(3, Engine.objects.Count(o => o.name == "shipEdge(Clone)" && o.transform.position.x > 4.9f && o.transform.position.x < 5.1f));
    }

    [Fact]
    public void SpaceIsFilledOnceAndSlidesAStripAtATimeAsTheShipNearsAnEdge()
    {
        Game.Run("frames 1");
        Assert.Equal(400, Game.CountLike("star"));
        Assert.Equal(80, Game.CountLike("Asteroid("));
        Game.Run("frames 100");
        Assert.Equal(400, Game.CountLike("star"));
        Assert.Equal(80, Game.CountLike("Asteroid("));

        Game.Run("axis Vertical 1", "frames 300");
        // Flying up moves the spawn range so that its top is at 40.
        Assert.Equal(40, player.spawnRangeY.y);
        var stars = Engine.objects.Where(o => o.name.StartsWith("star")).ToList();
        var asteroids = Engine.objects.Where(o => o.name.Contains("Asteroid(")).ToList();
        Assert.All(stars.Concat(asteroids), o => Assert.InRange(o.transform.position.y, 0, 40));
        // Exactly half of the 400 stars and half of the 80 asteroids lie in the upper strip from
        // 20 to 40.
        Assert.Equal(200, stars.Count(o => o.transform.position.y > 20));
        Assert.Equal(40, asteroids.Count(o => o.transform.position.y > 20));
    }

    [Fact]
    public void TheHudShowsStatsFundsAndOre()
    {
        var gui = Game.Run("frames 1", "gui");
        foreach (var label in new[] { "725,281: 100", "725,323: 2", "725,365: 2", "725,379: 5", "171,577: 250" })
            Assert.Contains(label, gui);
        // Nine ore labels show 00, one for each ore Scene makes.
        Assert.Equal(9, gui.Split('\n').Count(l => l.EndsWith(": 00")));
        Assert.Equal(1, Game.Scale("cargoStatusBar"));
        // Full health draws its bar at scale 24.2, and an empty hold draws at 1.
        Assert.Equal(24.2f, Game.Scale("healthStatusBar"), 3);
    }

    [Fact]
    public void FundsAndOreLabelsKeepTheirWidth()
    {
        player.Kascade = 7;
        player.Copper = 12;
        var gui = Game.Run("frames 1", "gui");
        Assert.Contains("185,577: 7", gui);
        Assert.Contains("468,535: 12", gui);
        player.Kascade = 1234567;
        // Each extra digit moves the label 7 to the left: one digit sits at 185 and seven at 185 −
        // 6 × 7 = 143. Eight digits draw no funds label at all.
        Assert.Contains("143,577: 1234567", Game.Run("gui"));
        player.Kascade = 10000000;
        Assert.DoesNotContain(",577:", Game.Run("gui"));
    }

    [Fact]
    public void DockingOpensTheFoundryAndOnlyTheInnerZoneOpensTheStore()
    {
        Game.Run("frames 500");
        var center = Game.Find("foundryCenter").transform;
        Assert.True(center.position == new Vector3(0, -10));
        Assert.InRange(center.rotation.eulerAngles.z, 10, 30);
        Assert.Equal(180, Game.Find("foundryLocator").transform.rotation.eulerAngles.z, 1);

        Game.Run("touch AcornPod foundryCenter");
        Assert.True(Game.Active("foundryMenu"));
        Assert.False(Game.Active("foundryLocator"));
        // Docking at the outer zone sets drag to 1, but storeButton does not open the store there.
        Assert.Equal(1, playerMovement.linearDrag);
        Game.Run("click storeButton");
        Assert.False(Game.Active("store"));

        Game.Run("touch AcornPod foundryInnerCollider", "click storeButton");
        Assert.True(Game.Active("store"));
        Assert.True(Game.Active("storeCloseButton"));
        // The inner zone raises drag to 2 and lets storeButton open the store with its close
        // button.
        Assert.Equal(2, playerMovement.linearDrag);

        Game.Run("part AcornPod foundryInnerCollider", "frames 1");
        Assert.False(Game.Active("store"));
        Assert.False(Game.Active("storeCloseButton"));
        Game.Run("click sellOreButton", "part AcornPod foundryCenter");
        Assert.False(Game.Active("foundryMenu"));
        Assert.False(Game.Active("foundryOreMenu"));
        Assert.True(Game.Active("foundryLocator"));
        // Leaving both zones closes every foundry menu, shows the locator again and sets drag to
        // 0.
        Assert.Equal(0, playerMovement.linearDrag);
    }

    [Fact]
    public void SellingPaysEachOreAtItsPrice()
    {
        Game.Run("frames 1", "touch AcornPod foundryCenter", "click sellOreButton");
        Assert.True(Game.Active("foundryOreMenu"));
        Game.Run("click sellAllButton", "click copperOneButton");
        // With nothing held, selling changes nothing, and funds stay at the starting 250.
        Assert.Equal(250, player.Kascade);
        Assert.Equal(0, player.heldOre);

        player.Copper = 3; player.Gold = 2; player.Diamond = 1; player.Fluorite = 1; player.heldOre = 7;
        Game.Run("click copperOneButton");
        Assert.Equal((2, 6, 251), (player.Copper, player.heldOre, player.Kascade));
        Game.Run("click sellAllButton");
        Assert.Equal((0, 0, 0, 0), (player.Copper, player.Gold, player.Diamond, player.Fluorite));
        Assert.Equal(0, player.heldOre);
        // The prices this implies are copper 1, gold 10 each, diamond 35 and fluorite 500, added
        // to 251.
        Assert.Equal(251 + 2 + 20 + 35 + 500, player.Kascade);

        Game.Run("click oreBack");
        Assert.False(Game.Active("foundryOreMenu"));
    }
}
