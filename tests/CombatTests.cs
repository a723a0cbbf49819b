/*
 * Drives the game in Program.Do's command syntax and checks weapon equipping, firing, asteroid
 * breakup, ore pickup and damage by counting and locating named clones. The constructor starts a
 * fresh game, and xUnit builds a new instance for each test, so tests don't share a scene; one
 * test also starts a second game midway. The tests read and set static fields directly between
 * commands: heldOre, currentHealth and currentHull on player, and missileSplit on projectileSpawn.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class CombatTests
{
    public CombatTests() => Game.New();

    static Vector3 At(string name) => Game.Find(name).transform.position;

    // Equips the weapon and holds fire until its first reload has fired.
    static void Fire(string weapon) => Game.Run("frames 1", "click " + weapon, "button Fire 1", "frames 105", "button Fire 0");

    [Fact]
    public void WeaponsEquipOnePerKindAndGoBackToTheFirstFreeSlot()
    {
        Game.Run("frames 1", "click singleBlastObject");
        Assert.True(At("energyItemHolder") == At("singleBlastObject"));
        Game.Run("click dualBlastObject");
        // The energy holder is taken, so the second energy weapon stays in storage2, where Scene
        // placed it.
        Assert.True(At("storage2") == At("dualBlastObject"));
        Game.Run("click singleBlastObject");
        // Clicking an equipped weapon sends it back to the first free slot, here storage1.
        Assert.True(At("storage1") == At("singleBlastObject"));

        Game.Run("click smallMissileObject", "click dualBlastObject");
        Assert.True(At("missileItemHolder") == At("smallMissileObject"));
        // Missiles have their own holder, and dualBlast now fits into the freed energy holder.
        Assert.True(At("energyItemHolder") == At("dualBlastObject"));
        Game.Run("click smallMissileObject");
        // storage2, left empty by dualBlast, is now the first free slot, ahead of storage4 where
        // the missile began.
        Assert.True(At("storage2") == At("smallMissileObject"));
    }

    [Fact]
    public void HeldFireShootsEachTimeTheReloadBarFills()
    {
        Game.Run("frames 1", "click singleBlastObject", "button Fire 1", "frames 95");
        // The reload bar fills between the 95th and 105th frame of holding Fire, which is why Fire
        // runs 105 frames.
        Assert.Equal(0, Game.Count("singleBlast(Clone)"));
        Game.Run("frames 10");
        Assert.Equal(1, Game.Count("singleBlast(Clone)"));
        var shot = Game.Find("singleBlast(Clone)");
        Game.Run("axis Horizontal 1", "frames 20");
        // Steering for 20 frames leaves the shot flying straight up, so the shot does not turn
        // with the ship.
        Assert.True(shot.transform.position.y > 2);
        Assert.Equal(0, shot.transform.position.x, 3);
        Assert.True(Game.Count("energyTrail(Clone)") > 0 && Game.Count("energyDust(Clone)") > 0);
        Game.Run("frames 80");
        // The comparison holds once the shot has been destroyed, and with Fire still held a new
        // shot has replaced it.
        Assert.True(shot == null);
        Assert.Equal(1, Game.Count("singleBlast(Clone)"));
    }

    [Fact]
    public void DualBlastFiresThreeShotsAndTheMissileItsDustBurst()
    {
        Fire("dualBlastObject");
        Assert.Equal(3, Game.Count("dualBlast(Clone)"));
        // Rounded angles give one straight shot and two at plus and minus 8 degrees, with -8
        // reading as 352.
        Assert.Equal(new[] { 0f, 8f, 352f }, Engine.objects.Where(o => o.name == "dualBlast(Clone)")
            .Select(o => (float)System.Math.Round(o.transform.rotation.eulerAngles.z)).OrderBy(z => z));

        Game.Run("click smallMissileObject", "button Fire 1", "frames 40");
        Assert.Equal(0, Game.Count("smallMissile(Clone)"));
        Game.Run("frames 10");
        Assert.Equal(1, Game.Count("smallMissile(Clone)"));
        Assert.True(Game.Count("energyDust(Clone)") >= 15);

        Game.New();
        Game.Run("frames 1", "click dualBlastObject", "click smallMissileObject");
        // A static set between commands; at 2, one trigger gives three missiles.
        projectileSpawn.missileSplit = 2;
        Game.Run("button Fire 1", "frames 105");
        Assert.Equal((3, 0), (Game.Count("dualBlast(Clone)"), Game.Count("smallMissile(Clone)")));
        Game.Run("frames 50");
        Assert.Equal((3, 3), (Game.Count("dualBlast(Clone)"), Game.Count("smallMissile(Clone)")));
    }

    [Fact]
    public void AShotBreaksAnAsteroidIntoDebrisAndOneOre()
    {
        // The reload fills during the 226 earlier frames, so one frame of Fire shoots at once,
        // heading 90 degrees.
        Game.Run("frames 1", "axis Horizontal -1", "frames 225", "axis Horizontal 0", "click singleBlastObject", "button Fire 1", "frames 1");
        Assert.Equal(90, Game.Find("singleBlast(Clone)").transform.rotation.eulerAngles.z, 1);
        var rock = Game.Find("smallAsteroid(Clone)").transform.position;
        Game.Run("touch singleBlast(Clone) smallAsteroid(Clone)");
        // The dust spreads within 50 degrees either side of the shot's heading of 90.
        Assert.All(Engine.objects.Where(o => o.name == "asteroidDust(Clone)"), o => Assert.InRange(o.transform.rotation.eulerAngles.z, 40, 140));
        Assert.Equal(0, Game.Count("singleBlast(Clone)"));
        Assert.Equal(51, Game.Count("weaponDust(Clone)"));
        Assert.Equal(11, Game.Count("weaponParticle(Clone)"));
        Assert.Equal(51, Game.Count("asteroidDust(Clone)"));
        // One of the 80 asteroids is gone.
        Assert.Equal(79, Game.CountLike("Asteroid("));
        Assert.InRange(Game.CountLike("asteroidPieceSmall"), 3, 8);
        var ores = Engine.objects.Where(o => o.tag == "Ore").ToList();
        Assert.Single(ores);
        // The single ore appears exactly where the asteroid was.
        Assert.True(ores[0].transform.position == rock);
    }

    [Fact]
    public void BiggerAsteroidsBreakIntoBiggerPiecesThatBreakAgain()
    {
        Fire("dualBlastObject");
        Game.Run("touch dualBlast(Clone) largeAsteroid(Clone)");
        Assert.True(Game.CountLike("asteroidPieceLarge") >= 2);
        Assert.True(Game.CountLike("asteroidPiece") - Game.CountLike("asteroidPieceLarge") - Game.CountLike("asteroidPieceSmall") >= 2);
        // Only medium pieces match that name length; small and large names are longer.
        var piece = Engine.objects.First(o => o.name.StartsWith("asteroidPiece") && o.name.Length == "asteroidPiece1(Clone)".Length).name;
        int small = Game.CountLike("asteroidPieceSmall");
        Game.Run("frames 1", $"touch dualBlast(Clone) {piece}");
        // A medium piece breaks into two to four small ones.
        Assert.InRange(Game.CountLike("asteroidPieceSmall") - small, 2, 4);
    }

    [Fact]
    public void TheFoundryRingClearsAsteroidsOnlyInTheFirstFiveSeconds()
    {
        Game.Run("frames 1", "touch smallAsteroid(Clone) foundryRing1");
        Assert.Equal(79, Game.CountLike("Asteroid("));
        Assert.Equal(0, Game.Count("asteroidDust(Clone)"));
        // At frame 1 the touch cleared nothing; after 250 more frames the same touch removes the
        // asteroid with a full dust burst.
        Game.Run("frames 250", "touch smallAsteroid(Clone) foundryRing1");
        Assert.Equal(78, Game.CountLike("Asteroid("));
        Assert.Equal(51, Game.Count("asteroidDust(Clone)"));
    }

    [Fact]
    public void TheShipCollectsOreUntilTheHoldIsFull()
    {
        Fire("singleBlastObject");
        Game.Run("touch singleBlast(Clone) smallAsteroid(Clone)");
        var ore = Engine.objects.Single(o => o.tag == "Ore").name;
        Game.Run($"touch AcornPod {ore}", "frames 1");
        Assert.Equal(0, Game.Count(ore));
        Assert.Equal(1, player.heldOre);
        // The ore label has two digits, so one ore shows as 01.
        Assert.Contains(": 01", Game.Run("gui"));
        Assert.Equal(42.3f / 5, Game.Scale("cargoStatusBar"), 3);

        // At five held ore the hold is full, so the next ore stays in the scene and the count
        // stays 5.
        player.heldOre = 5;
        Game.Run("button Fire 1", "frames 100", "touch singleBlast(Clone) smallAsteroid(Clone)");
        ore = Engine.objects.Single(o => o.tag == "Ore").name;
        Game.Run($"touch AcornPod {ore}");
        Assert.Equal(1, Game.Count(ore));
        Assert.Equal(5, player.heldOre);
    }

    [Fact]
    public void DebrisDamagesTheShipLessWhileHullRemainsAndALethalHitBurstsIt()
    {
        Fire("singleBlastObject");
        Game.Run("touch singleBlast(Clone) smallAsteroid(Clone)");
        var pieces = Engine.objects.Where(o => o.name.StartsWith("asteroidPieceSmall")).Select(o => o.name).ToList();
        Game.Run($"touch AcornPod {pieces[0]}", "frames 1");
        // At 50 health the bar is half its full scale of 24.2.
        Assert.Equal(50, player.currentHealth);
        Assert.Equal(24.2f / 2, Game.Scale("healthStatusBar"), 3);

        player.currentHull = 1;
        Game.Run($"touch AcornPod {pieces[1]}");
        // With 1 hull left, the hit takes that point and only 25 health, half the earlier loss of
        // 50.
        Assert.Equal((25, 0), (player.currentHealth, player.currentHull));

        Game.Run("touch AcornPod largeAsteroid(Clone)", "frames 1");
        // A large asteroid is lethal: the pod goes inactive, bursts into over 200 particles, and
        // the bar drops to 0.
        Assert.False(Game.Active("AcornPod"));
        Assert.True(Game.CountLike("shipParticle") > 200);
        Assert.Equal(0, Game.Scale("healthStatusBar"));
    }
}
