/*
 * Builds scene 0 in code: the ship, the prefabs for stars, asteroids, debris, ore and shots, the
 * HUD with its weapon slots, the foundry and its menus, the game menu and the store. Every object
 * comes from O, which places it, parents it and appends it to made; Prefab and Particle add
 * tagging and Engine.Prefab on top. Build sets the links that a name cannot supply, such as
 * arrays, shared pages and objects whose names differ from their fields. It ends with Wire, which
 * fills each public field still null from made.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;

// Scene 0, built in code in the editor's place. Each script's public GameObject fields that are not
// set below refer to the object named after the field, less a trailing "Object"; art fields get
// blank placeholder Sprites and a Font, each named after its field.
public static class Scene
{
    /// <summary>
    /// Holds every object O has made in the current Build, in creation order. Build starts a new
    /// list, so a second build never sees the first build's objects.
    /// </summary>
    static List<GameObject> made;

    /// <summary>
    /// Coordinates are in world space, and the position is set before parenting, which keeps it.
    /// For example, storage3 at (3, -42) stays there under bottomGUI at (0, -40).
    /// </summary>
    static GameObject O(string name, GameObject parent, float x, float y, params Type[] types)
    {
        var go = new GameObject(name, types);
        go.transform.position = new Vector3(x, y);
        if (parent != null) go.transform.parent = parent.transform;
        made.Add(go);
        return go;
    }

    /// <summary>
    /// Returns the same object so calls can nest; its children stay inactive in the hierarchy until
    /// it is shown.
    /// </summary>
    static GameObject Hidden(GameObject go) { go.SetActive(false); return go; }
    static GameObject Tag(GameObject go, string tag) { go.tag = tag; return go; }
    /// <summary>
    /// Gives null when the object lacks the component, which the Select and Where pairs below rely
    /// on to skip objects.
    /// </summary>
    static T C<T>(GameObject go) where T : Component => go.GetComponent<T>();
    static GameObject Prefab(string name, string tag, params Type[] types) => Engine.Prefab(Tag(O(name, null, 0, 0, types), tag));

    // Debris, dust, ore and effects: bodies that particleMovement pushes and spins.
    static GameObject Particle(string name, string tag, params Type[] types)
    {
        var go = Prefab(name, tag, types.Append(typeof(Rigidbody2D)).Append(typeof(particleMovement)).ToArray());
        C<Rigidbody2D>(go).mass = 0.5f;
        // Set here because Wire fills only GameObject, Sprite and Font fields.
        C<particleMovement>(go).RB = C<Rigidbody2D>(go);
        return go;
    }

    static GameObject Shot(string name, float speed, float life)
    {
        var go = Prefab(name, "Projectile", typeof(Collider2D), typeof(projectileMovement), typeof(weaponParticle));
        C<projectileMovement>(go).Speed = speed;
        C<projectileMovement>(go).Life = life;
        return go;
    }

    public static void Build()
    {
        made = new List<GameObject>();
        string[] ores = { "copper", "silver", "gold", "diamond", "uranium", "silicon", "crystal", "magnesium", "fluorite" };

        // The ship
        var ship = O("Player", null, 0, 0, typeof(player), typeof(playerMovement), typeof(chunkSpawner), typeof(projectileSpawn), typeof(Rigidbody2D));
        C<Rigidbody2D>(ship).mass = 0.1f;
        // The pod is a child of the ship at the ship's position, so it moves and turns with it;
        // the tests aim their contacts at it by name.
        Tag(O("AcornPod", ship, 0, 0, typeof(shipPart), typeof(Collider2D)), "shipPart");
        Prefab("shipEdge", "shipEdge", typeof(Collider2D));

        // Space: stars and asteroids, their debris and ore
        O("StarParent", null, 0, 0);
        O("AsteroidParent", null, 0, 0);
        // Indexing assumes chunkSpawner's own field values already hold arrays of at least two
        // stars and three asteroids.
        var spawner = C<chunkSpawner>(ship);
        spawner.Stars[0] = Prefab("star1", "Untagged", typeof(despawnRange));
        spawner.Stars[1] = Prefab("star2", "Untagged", typeof(despawnRange));
        spawner.Asteroids[0] = Prefab("smallAsteroid", "Destructible", typeof(despawnRange), typeof(Collider2D), typeof(particleDestroy), typeof(oreSpawn));
        spawner.Asteroids[1] = Prefab("mediumAsteroid", "Destructible", typeof(despawnRange), typeof(Collider2D), typeof(particleDestroy), typeof(oreSpawn));
        spawner.Asteroids[2] = Prefab("largeAsteroid", "Destructible", typeof(despawnRange), typeof(Collider2D), typeof(particleDestroy), typeof(oreSpawn));
        // Ten entries in order: dust, then asteroidPieceSmall1 to 3, asteroidPiece1 to 3 and
        // asteroidPieceLarge1 to 3.
        var debris = new List<GameObject> { Particle("asteroidDust", "particleDust") };
        foreach (var size in new[] { "asteroidPieceSmall", "asteroidPiece", "asteroidPieceLarge" })
            for (int n = 1; n <= 3; n++) debris.Add(Particle(size + n, "asteroidParticle", typeof(Collider2D), typeof(particleDestroy)));
        var shipDebris = Enumerable.Range(1, 10).Select(n => Particle("shipParticle" + n, "shipParticle")).ToList();
        // New arrays, as the engine fills serialized fields after a script's constructor.
        foreach (var breaking in made.Select(C<particleDestroy>).Where(p => p != null))
        {
            // Each script gets its own copy. Only objects already in made are covered here: the
            // three asteroids and the nine pieces made above.
            breaking.objectParticles = debris.ToArray();
            breaking.shipParticles = shipDebris.ToArray();
        }
        foreach (var ore in ores) Particle(ore + "Ore", "Ore", typeof(Collider2D));

        // Weapons: shots and their effects
        Particle("energyDust", "particleDust");
        Particle("energyTrail", "weaponParticle");
        Particle("weaponDust", "particleDust");
        Particle("weaponParticle", "weaponParticle");
        // The order matters because it is copied into each weaponEquip below. Speeds are 8, 8, 12
        // and 5, and lives are 2, 2, 1 and 3.
        GameObject[] shots = { Shot("singleBlast", 8, 2), Shot("dualBlast", 8, 2), Shot("streamLaser", 12, 1), Shot("smallMissile", 5, 3) };

        // The HUD, with the weapon slots and items
        var hud = O("bottomGUI", null, 0, -40, typeof(itemStorage), typeof(statusBarScale), typeof(playerGUIText), typeof(developerTraits));
        // Named like cargoStatusBar; Wire links each one to any script field of that name, with or
        // without a trailing Object.
        foreach (var bar in new[] { "cargo", "health", "energy", "missile", "hull", "shield" }) O(bar + "StatusBar", hud, 0, -41);
        // Set here because no object is named barScaler for Wire to find.
        C<projectileSpawn>(ship).barScalerObject = hud;
        var slots = Enumerable.Range(1, 8).Select(n => O("storage" + n, hud, n, -42)).ToArray();
        O("energyItemHolder", hud, -1, -42);
        O("missileItemHolder", hud, -2, -42);
        var items = new[] { ("singleBlastObject", "Energy"), ("dualBlastObject", "Energy"), ("streamLaserObject", "Energy"), ("smallMissileObject", "Missile") };
        for (int i = 0; i < items.Length; i++)
        {
            // Item i starts at x = i + 1, the same place as slot storage(i + 1), so each weapon
            // begins in its own slot. Its tag, Energy or Missile, sorts it into a holder.
            var equip = C<weaponEquip>(Tag(O(items[i].Item1, hud, i + 1, -42, typeof(weaponEquip)), items[i].Item2));
            // CopyTo throws unless storage holds at least 8 entries and weaponArray at least 4.
            slots.CopyTo(equip.storage, 0);
            shots.CopyTo(equip.weaponArray, 0);
            equip.weaponSpawner = ship;
        }
        var locator = O("foundryLocator", hud, -4, -40, typeof(foundryLocator));
        O("menuButton", hud, -6, -40, typeof(menuButtons));
        Hidden(O("developerMenuIndicator", hud, -7, -40, typeof(menuButtons)));

        // The foundry and its menus
        C<foundryLocator>(locator).centerObject = O("foundryCenter", null, 0, -10, typeof(foundry), typeof(Collider2D), typeof(Rigidbody2D));
        // The inner collider carries its own foundry script, so the outer and inner zones each
        // receive contacts.
        O("foundryInnerCollider", null, 0, -10, typeof(foundry), typeof(Collider2D));
        O("foundryRing1", null, 0, -10, typeof(foundryRing1), typeof(Collider2D), typeof(Rigidbody2D));
        O("foundryOreHolder", null, 0, -10);
        var foundryMenu = Hidden(O("foundryMenu", null, 10, -40));
        O("storeButton", foundryMenu, 10, -41, typeof(foundryMenuButtons));
        O("sellOreButton", foundryMenu, 11, -41, typeof(foundryMenuButtons));
        var oreMenu = Hidden(O("foundryOreMenu", null, 14, -40));
        foreach (var button in new[] { "sellAllButton", "oreBack" }.Concat(ores.Select(o => o + "OneButton")))
            O(button, oreMenu, 14, -41, typeof(foundryMenuButtons));
        var closeStore = Hidden(O("storeCloseButton", null, 10, -39, typeof(foundryMenuButtons)));

        // The game menu
        var largeMenu = Hidden(O("largeMenu", null, 0, 20));
        foreach (var button in new[] { "closeMenuButton", "restartButton", "developerMenuButton" })
            O(button, largeMenu, 0, 21, typeof(menuButtons));

        // The store: tabs, stat upgrades and repairs, ship levels, part categories and the ship editor
        var store = Hidden(O("store", null, 0, 40, typeof(storeClose)));
        // Both pages are made before the tab loop so that tabs 2 and 3 can point at them.
        var upgrades = Hidden(O("shipUpgrades", store, 0, 39));
        var customization = Hidden(O("shipCustomization", store, 0, 38));
        var tabs = new[] { "weaponShop", "itemShop", "shipUpgrades", "shipCustomization" };
        for (int i = 0; i < tabs.Length; i++)
        {
            var tab = C<storeMenuButtons>(O(tabs[i] + "Button", store, i, 41, typeof(storeMenuButtons)));
            tab.localButtonActiveObject = Hidden(O(tabs[i] + "Active", store, i, 42));
            // weaponShop and itemShop stay null: Wire would look for an object named localMenu,
            // and none is ever made.
            tab.localMenuObject = i == 2 ? upgrades : i == 3 ? customization : null;
        }
        foreach (var stat in new[] { "health", "shield", "attack", "mobility", "hull", "speed", "cargo", "firerate" })
        {
            O(stat + "Increment", upgrades, 1, 39, typeof(shipUpgradeButtons));
            O(stat + "Decrement", upgrades, 2, 39, typeof(shipUpgradeButtons));
        }
        O("shipRepairAllButton", upgrades, 3, 39, typeof(shipUpgradeButtons));
        // Filled in the order Health, Hull, Shield, which the storeClose assignments below depend
        // on.
        var repairPages = new List<GameObject>();
        foreach (var part in new[] { "Health", "Hull", "Shield" })
        {
            var page = Hidden(O("repair" + part, upgrades, 4, 39));
            repairPages.Add(page);
            C<shipUpgradeButtons>(O("shipRepair" + part + "Button", upgrades, 5, 39, typeof(shipUpgradeButtons))).tempMenuObject = page;
            // The open button and the back button inside the page both refer to the same page.
            C<shipUpgradeButtons>(O("shipRepair" + part + "BackButton", page, 6, 39, typeof(shipUpgradeButtons))).tempMenuObject = page;
            O("shipRepairAll" + part + "Button", page, 7, 39, typeof(shipUpgradeButtons));
            O((part == "Health" ? "shipRepair50" : "shipRepair1") + part + "Button", page, 8, 39, typeof(shipUpgradeButtons));
        }
        var closing = C<storeClose>(store);
        // Set by hand because the pages are named repairHealth and so on, not healthRepair.
        closing.healthRepairObject = repairPages[0];
        closing.hullRepairObject = repairPages[1];
        closing.shieldRepairObject = repairPages[2];

        for (int n = 1; n <= 3; n++)
            C<storeMenuButtons>(O("level" + n + "Button", customization, n, 37, typeof(storeMenuButtons), typeof(SpriteRenderer)))
                .localLevelBuyPeriod = Hidden(O("level" + n + "BuyPeriod", customization, n, 36));
        O("levelIndicator", customization, 1, 37);
        O("localLevelIndicator", customization, 0, 36, typeof(SpriteRenderer));
        var statsIndicator = Hidden(O("partStatsIndicator", customization, 0, 35));
        O("buttonIndicator", customization, 5, 37);
        var categories = new[] { "bodies", "engines", "wings", "misc" };
        for (int i = 0; i < categories.Length; i++)
        {
            var category = C<partMenuButtons>(O(categories[i] + "Button", customization, 5 + i, 37, typeof(partMenuButtons), typeof(SpriteRenderer)));
            category.localPartLevel1Menu = Hidden(O(categories[i] + "Level1Menu", customization, 5 + i, 35));
            category.localPartLevel2Menu = Hidden(O(categories[i] + "Level2Menu", customization, 5 + i, 35));
            category.localPartLevel3Menu = Hidden(O(categories[i] + "Level3Menu", customization, 5 + i, 35));
            category.localBuyPeriod = Hidden(O(categories[i] + "BuyPeriod", customization, 5 + i, 36));
        }
        O("partDescription", customization, 10, 36, typeof(SpriteRenderer));
        O("extendedPart", customization, 11, 36, typeof(SpriteRenderer));
        // Looked up by name, so this must come after the category loop. If the menu were missing,
        // Find would give null and the entries would have no parent.
        var bodiesMenu = made.Find(o => o.name == "bodiesLevel1Menu");
        foreach (var (entry, x) in new[] { ("acornPodStats", 5), ("boosterPodStats", 6) })
        {
            var stats = C<partMenuButtons>(Tag(O(entry, bodiesMenu, x, 34, typeof(partMenuButtons)), "partStats"));
            stats.statsIndicatorObject = statsIndicator;
            // Set here so these Sprites carry the entry's name rather than the field's name, which
            // Wire would give them.
            stats.partDescriptionSprite = new Sprite { name = entry + "Description" };
            stats.extendedPartSprite = new Sprite { name = entry + "Extended" };
        }
        var editor = O("shipEditor", customization, 20, 30, typeof(shipEditorTraits));
        Hidden(O("level2Grid", editor, 20, 30));
        Hidden(O("level3Grid", editor, 20, 30));
        O("shipLevel2Red", customization, 2, 37);
        O("shipLevel3Red", customization, 3, 37);
        // A cell named GridX_Y sits at (16 + X, 26 + Y). So Grid4_4 shares the editor's position
        // (20, 30), and Grid3_4 sits one unit to its left at (19, 30).
        foreach (var (cell, x, y) in new[] { ("Grid4_4", 4, 4), ("Grid3_4", 3, 4), ("Grid5_4", 5, 4), ("Grid4_3", 4, 3), ("Grid4_5", 4, 5) })
            O(cell, editor, 16 + x, 26 + y, typeof(gridTraits), typeof(SpriteRenderer), typeof(Collider2D));

        // Runs after every menu exists, so all five menuButtons scripts get the close button:
        // menuButton, developerMenuIndicator and the three largeMenu buttons.
        foreach (var menu in made.Select(C<menuButtons>).Where(m => m != null)) menu.closeStoreButtonObject = closeStore;
        // Runs last, so Wire sees only the fields that Build left null.
        Wire();
    }

    static void Wire()
    {
        var named = new Dictionary<string, GameObject>();
        foreach (var go in made) named.TryAdd(go.name, go);
        // Covers prefab objects too, but only public instance fields. Properties and non-public
        // fields are left alone, and a SpriteRenderer is not a MonoBehaviour, so its sprite is
        // never filled here.
        foreach (var script in made.SelectMany(go => go.GetComponents<MonoBehaviour>()))
            foreach (var f in script.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance).Where(f => f.GetValue(script) == null))
            {
                // Drops a trailing Object, six letters, so a field named foundryMenuObject and one
                // named foundryMenu both look for foundryMenu. A field whose name matches no
                // object stays null.
                if (f.FieldType == typeof(GameObject) && named.TryGetValue(f.Name.EndsWith("Object") ? f.Name[..^6] : f.Name, out var go))
                    f.SetValue(script, go);
                // Each field gets a fresh Sprite, so no two fields share one.
                if (f.FieldType == typeof(Sprite)) f.SetValue(script, new Sprite { name = f.Name });
                if (f.FieldType == typeof(Font)) f.SetValue(script, new Font { name = f.Name });
            }
    }
}
