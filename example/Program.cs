// The start: builds the level as its scene would, then plays it from standard input. Each line
// names the keys held (e.g. "Space", "K", "Space P", or empty for none) for the next half second
// of frames, after which the HUD Texts are printed; a key named on consecutive lines stays held.
// It ends at the end of input.
using System;
using System.Linq;
using Stubs;
using UnityEngine;
using UnityEngine.UI;

static class Program
{
    /// <summary>
    /// Creates a named child of parent, or a root object when parent is null, and returns the new
    /// component T. Its localPosition is set after parenting, so it is measured from the parent.
    /// </summary>
    static T Add<T>(GameObject parent, string name, Vector3 localPosition) where T : Component
    {
        var go = new GameObject(name);
        go.transform.SetParent(parent?.transform, false);
        go.transform.localPosition = localPosition;
        return go.AddComponent<T>();
    }

    /// <summary>
    /// Returns an inactive root object. Host.Awaken skips objects that are not active in the
    /// hierarchy, so a template's behaviours never wake. Only the copies made from it come to life.
    /// </summary>
    static GameObject Prefab(string name)
    {
        var go = new GameObject(name);
        go.SetActive(false);
        return go;
    }

    static void Main()
    {
        // The whole level starts inactive, so every reference below is in place before any Awake
        // or Start runs, as when a scene loads.
        GameObject level = Prefab("Level");

        // GameData is the level's first child, so its Awake sets GameData.instance before the
        // later children wake. EnemyHealth.Death reads that instance when it counts a kill.
        var data = Add<GameData>(level, "GameData", Vector3.zero);
        data.activeWeaponName = "Rifle";
        data.activeMeleeWeaponName = "Knife";
        data.gadgetType = "SeekerMine";
        data.seekerMines = 1;

        Camera camera = Add<Camera>(level, "Main Camera", new Vector3(0, 2, -4));
        // Camera.main only finds an enabled camera on an active object with this tag.
        camera.tag = "MainCamera";
        camera.gameObject.AddComponent<CameraShakeManage>();

        // The HUD: GameStats and CashRewards share one object, as CashRewards expects.
        var hud = Add<GameStats>(level, "HUD", Vector3.zero);
        hud.killsText = Add<Text>(hud.gameObject, "Kills", Vector3.zero);
        hud.timeText = Add<Text>(hud.gameObject, "Clock", Vector3.zero);
        hud.dayLength = 600;
        var cash = hud.gameObject.AddComponent<CashRewards>();
        cash.rewardText = Add<Text>(hud.gameObject, "Cash", Vector3.zero);
        cash.playerStatus = Add<Text>(hud.gameObject, "Rank", Vector3.zero);
        // Both components write to the same Text, so the kills column shows whichever wrote last.
        cash.totalKillsText = hud.killsText;
        (cash.beginnerKills, cash.noviceKills, cash.proKills, cash.legendaryKills) = (5, 5, 20, 50);

        // The player, facing +z, with its gun.
        var player = Add<Animator>(level, "Player", Vector3.zero).gameObject;
        player.tag = "Player";
        player.AddComponent<AudioSource>();
        player.AddComponent<SphereCollider>();
        player.AddComponent<TPSCharacter>();
        player.AddComponent<TPSUserControl>().player_turret = player.transform;
        player.AddComponent<CharacterMovement>();
        player.AddComponent<PlayerActions>().rollTimer = 0.5f;
        var stamina = player.AddComponent<PlayerStamina>();
        stamina.staminaTime = 3f;
        // Slider clamps value to minValue..maxValue, so maxValue must match staminaTime.
        // Otherwise, with the default maxValue of 1, a full stamina of 3 would read as 1.0.
        stamina.staminaSlider = Add<Slider>(hud.gameObject, "Stamina", Vector3.zero);
        stamina.staminaSlider.maxValue = stamina.staminaTime;
        player.AddComponent<PlayerHealth>();
        player.AddComponent<TempHolder>();

        var gun = Add<GunShoot>(player, "Rifle", new Vector3(0.3f, 1.2f, 0.5f));
        gun.currentAmmo = 30;
        gun.magAmmo = 30;
        // Both reserve and startingAmmo get 60.
        gun.reserve = gun.startingAmmo = 60;
        gun.reloadTimer = 1f;
        gun.projectileWeapon = gun.automaticFire = true;
        gun.bulletSpeed = 1000f;
        gun.muzzleFlashTimer = 0.05f;
        gun.gunInfoText = Add<Text>(hud.gameObject, "Gun Info", Vector3.zero);
        gun.currentAmmoTxt = Add<Text>(hud.gameObject, "Ammo", Vector3.zero);
        gun.reserveText = Add<Text>(hud.gameObject, "Reserve", Vector3.zero);
        // A single point, one unit ahead along the gun's local z, serves as the spawn for bullets,
        // shells and clips.
        gun.bulletSpawn = gun.shellSpawn = gun.clipSpawn = Add<Transform>(gun.gameObject, "Muzzle", new Vector3(0, 0, 1));
        gun.muzzleFlash = Add<Transform>(gun.gameObject, "Flash", Vector3.zero).gameObject;
        gun.closeCollider = Add<Transform>(gun.gameObject, "Close", Vector3.zero).gameObject;
        gun.shell = Prefab("Shell");
        gun.clip = Prefab("Clip");
        gun.bulletPrefab = Prefab("Bullet");
        gun.bulletPrefab.AddComponent<Rigidbody>();
        gun.bulletPrefab.AddComponent<SphereCollider>().isTrigger = true;
        gun.bulletPrefab.AddComponent<ProjectileDamage>().damageAmount = 25;

        var weapons = player.AddComponent<WeaponSwitch>();
        weapons.primaryWeapon = gun.gameObject;
        // An empty placeholder, so SwitchSecondaryWeapon has an object to show and hide.
        weapons.secondaryWeapon = Add<Transform>(player, "Pistol", Vector3.zero).gameObject;
        weapons.primaryWeaponActive = true;
        // This must sit on the player. WeaponSwitch.Start finds it with GetComponent, and
        // SwitchPrimaryWeapon writes to it.
        var drops = player.AddComponent<WeaponDropPickUp>();
        // "none" is the value WeaponSwitch also writes, read as no weapon drop held.
        drops.activeWeaponDropName = "none";
        (drops.weaponDrop1Name, drops.weaponDrop2Name) = ("Shotgun", "Sniper");
        drops.weaponDrop1 = Add<Transform>(player, "Shotgun", Vector3.zero).gameObject;
        drops.weaponDrop2 = Add<Transform>(player, "Sniper", Vector3.zero).gameObject;
        (drops.primaryWeapon, drops.secondaryWeapon) = (weapons.primaryWeapon, weapons.secondaryWeapon);

        // K plants a seeker mine that seeks the nearest enemy and explodes on it.
        var gadgets = player.AddComponent<ThrowExplosives>();
        (gadgets.gadget1Name, gadgets.gadget2Name, gadgets.gadget3Name) = ("SeekerMine", "RemoteBomb", "Drone");
        gadgets.plantTime = 0.5f;
        gadgets.inGameText = Add<Text>(hud.gameObject, "Notice", Vector3.zero);
        // Explosives and drones share this spawn point.
        gadgets.explosiveSpawn = gadgets.droneSpawn = Add<Transform>(player, "Spawn", new Vector3(0, 0, 1));
        GameObject mine = gadgets.seekerMine = Prefab("Seeker Mine");
        mine.AddComponent<Rigidbody>();
        mine.AddComponent<SphereCollider>().isTrigger = true;
        var grenade = mine.AddComponent<Grenade>();
        (grenade.seekerMine, grenade.attractionStrength, grenade.myTransform) = (true, 20f, mine.transform);
        grenade.explosion = Prefab("Explosion");
        var blast = grenade.explosion.AddComponent<SphereCollider>();
        (blast.radius, blast.isTrigger) = (3f, true);
        grenade.explosion.AddComponent<ExplodeCollider>();

        // One enemy in the line of fire, one off to the side.
        foreach (float x in new[] { 0f, 6f })
        {
            var enemy = Add<EnemyHealth>(level, "Zombie", new Vector3(x, 1.2f, 8f));
            enemy.tag = "Enemy";
            // EnemyHealth.Start fetches this Animator, and EnemyHurt calls SetTrigger on it.
            enemy.gameObject.AddComponent<Animator>();
            enemy.gameObject.AddComponent<SphereCollider>();
        }

        // From here the behaviours wake, and Host.Frame calls their Start at the beginning of the
        // next frame.
        level.SetActive(true);
        Console.WriteLine("Keys: Space fires, U reloads, K plants the gadget, R rolls, LeftShift sprints. One line = half a second.");
        string line;
        // Holds the keys held over from the previous line, so that a key repeated on the next line
        // gets no new press.
        var held = new System.Collections.Generic.List<KeyCode>();
        while ((line = Console.ReadLine()) != null)
        {
            var next = new System.Collections.Generic.List<KeyCode>();
            // Spaces and commas both separate names, and an empty line yields no keys, which
            // releases everything.
            foreach (string name in line.Split(new[] { ' ', ',' }, StringSplitOptions.RemoveEmptyEntries))
            {
                // The parse ignores case. Enum.TryParse also accepts integer text, so "32" gives
                // Space, and a number with no named key still parses.
                if (Enum.TryParse(name, true, out KeyCode key)) next.Add(key);
                else Console.Error.WriteLine("unknown key: " + name);
            }
            // Keys that were dropped get a key-up and new keys get a key-down. A key on both lines
            // gets neither, so "Space" then "Space" fires GetKeyDown once, and only in the first
            // frame before Frame clears it.
            held.Except(next).ToList().ForEach(Host.Release);
            next.Except(held).ToList().ForEach(Host.Press);
            held = next;
            // At 0.02 seconds a frame this runs 25 frames.
            Host.Run(0.5f);
            // Time.time moves 0.02 × timeScale per frame. At the default scale the first line
            // prints 0.5s, the next 1.0s.
            Console.WriteLine($"[{Time.time:F1}s] ammo {gun.currentAmmoTxt.text}/{gun.reserveText.text} | kills {hud.killsText.text}"
                + $" | {cash.playerStatus.text} | cash {cash.rewardText.text} | clock {hud.timeText.text} | stamina {stamina.staminaSlider.value:F1}"
                + $" | {gun.gunInfoText.text} {gadgets.inGameText.text}");
        }
    }
}
