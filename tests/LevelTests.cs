/*
 * Exercises the game's level scripts (movement, guns, gadgets, pickups, enemies, HUD and spawners)
 * against the stubbed engine, one scenario per test. Each test builds its scene from the inherited
 * Scene helpers and the local builders, which share one player shape: an object tagged Player with
 * an Animator, an AudioSource and a sphere collider. Every step of time and input is made
 * explicitly through Host, Run and Tap, so each assertion rests on a known amount of elapsed time.
 * Spawned prefab copies are found again by the "(Clone)" suffix that the stub Instantiate gives
 * them.
 */
using System.Linq;
using Stubs;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class LevelTests : Scene
{
    /// <summary>
    /// The position defaults to the origin. The Player tag is what
    /// GameObject.FindGameObjectWithTag("Player") matches, and the sphere collider, radius 0.5 by
    /// default, is what pickups and drops have to overlap: anything made 5 units away stays apart,
    /// since 5 &gt; 0.5 + 0.5.
    /// </summary>
    static GameObject Player(Vector3 position = default)
    {
        GameObject player = Add<Animator>(position: position).gameObject;
        player.tag = "Player";
        player.AddComponent<AudioSource>();
        player.AddComponent<SphereCollider>();
        return player;
    }

    /// <summary>
    /// An enemy tagged Enemy with an Animator and a sphere collider; its currentHealth starts at
    /// 100, as the damage tests show (30 damage leaves 70).
    /// </summary>
    static EnemyHealth Enemy(Vector3 position)
    {
        var enemy = Add<EnemyHealth>(position: position);
        enemy.tag = "Enemy";
        enemy.gameObject.AddComponent<Animator>();
        enemy.gameObject.AddComponent<SphereCollider>();
        return enemy;
    }

    /// <summary>
    /// A camera tagged MainCamera whose forward is turned to the given direction; for example,
    /// Vector3.right makes it face +x.
    /// </summary>
    static Camera MainCamera(Vector3 forward)
    {
        var cam = Add<Camera>();
        cam.tag = "MainCamera";
        cam.transform.rotation = Quaternion.LookRotation(forward);
        return cam;
    }

    /// <summary>A player moved by the stick through TPSUserControl, with the camera facing +x.</summary>
    static TPSUserControl Controlled()
    {
        // Facing +x, so a forward push on the stick is expected to move the player along +x rather
        // than +z.
        MainCamera(Vector3.right);
        GameObject player = Player();
        player.AddComponent<TPSCharacter>();
        return player.AddComponent<TPSUserControl>();
    }

    /// <summary>
    /// Finds a spawned copy by the name the stub Instantiate gives it, the prefab name plus
    /// "(Clone)"; gives null when no such object is active.
    /// </summary>
    static GameObject Copy(string prefab) => GameObject.Find(prefab + "(Clone)");

    /// <summary>
    /// Counts the active copies of a prefab. It searches through the Untagged tag, so a copy whose
    /// tag a script changes is not counted; Copies("bullet") counts active objects named
    /// bullet(Clone).
    /// </summary>
    static int Copies(string prefab) => GameObject.FindGameObjectsWithTag("Untagged").Count(o => o.name == prefab + "(Clone)");

    /// <summary>A player with a gun, firing bullets along +z, and the main camera that shakes.</summary>
    static GunShoot Gun(int currentAmmo, int reserve, GameObject player = null)
    {
        // The camera gets CameraShakeManage so that the fire test can see it move off its rest
        // position and come back.
        MainCamera(Vector3.forward).gameObject.AddComponent<CameraShakeManage>();
        player ??= Player();
        player.AddComponent<CharacterMovement>();
        player.AddComponent<PlayerActions>();
        player.AddComponent<TempHolder>();
        // The weapon switcher and the drop picker are given the same primary and secondary weapon
        // objects, so switching through either one shows and hides the same objects.
        var weapons = Wire(player.AddComponent<WeaponSwitch>());
        var drops = Wire(player.AddComponent<WeaponDropPickUp>());
        // "none" is the value with no dropped weapon held; the weapon-drop test expects it back
        // once the picked-up gun has run dry.
        drops.activeWeaponDropName = "none";
        (drops.primaryWeapon, drops.secondaryWeapon) = (weapons.primaryWeapon, weapons.secondaryWeapon);
        // The gun is added inactive and activated only after its fields are set: in the stub,
        // AddComponent on an active object wakes it at once, so the values below would arrive too
        // late.
        var gun = Wire(Add<GunShoot>(player, active: false));
        (gun.currentAmmo, gun.reserve, gun.magAmmo, gun.startingAmmo) = (currentAmmo, reserve, 10, 40);
        (gun.projectileWeapon, gun.bulletSpeed, gun.reloadTimer, gun.gunDownTimer) = (true, 1000, 0.5f, 2);
        // Each bullet copy carries a Rigidbody to fly, a trigger sphere to meet the enemy's
        // collider, and 25 damage, so two hits take an enemy from 100 to 50.
        gun.bulletPrefab = Prefab("bullet");
        gun.bulletPrefab.AddComponent<Rigidbody>();
        gun.bulletPrefab.AddComponent<SphereCollider>().isTrigger = true;
        gun.bulletPrefab.AddComponent<ProjectileDamage>().damageAmount = 25;
        gun.gameObject.SetActive(true);
        // One frame so the freshly woken gun has had its first update before the test gives any
        // input.
        Host.Frame();
        return gun;
    }

    [Fact]
    public void StickMovesTheCharacterCameraRelative()
    {
        // With the camera facing +x, half a second of full Vertical input is expected to carry the
        // player past x = 1 while z stays within 0.01.
        GameObject player = Controlled().gameObject;
        Host.Frame();
        Host.SetAxis("Vertical", 1);
        Run(0.5f);
        Vector3 moved = player.transform.position;
        Assert.True(moved.x > 1 && System.Math.Abs(moved.z) < 0.01f, moved.ToString());

        Host.SetAxis("Vertical", 0);
        // Jump is pressed for one frame and then released; the animator's Jump flag is expected
        // true after the release frame and false again one frame later.
        Host.PressButton("Jump");
        Host.Frame();
        Host.ReleaseButton("Jump");
        Host.Frame();
        Assert.True(player.GetComponent<Animator>().GetBool("Jump"));
        Host.Frame();
        Assert.False(player.GetComponent<Animator>().GetBool("Jump"));
    }

    [Fact]
    public void AimingTurnsTheTurretAndTheBodyAndFeedsTheAnimator()
    {
        TPSUserControl control = Controlled();
        GameObject player = control.gameObject;
        control.player_turret = Add<Transform>(player);
        control.aim = control.lookInCameraDirection = true;
        // An aim-stick value of 0.1 is expected to leave the turret's local rotation at identity,
        // so input that small counts as none.
        Host.SetAxis("Horizontal2", 0.1f);
        Host.Frame();
        Assert.Equal(Quaternion.identity, control.player_turret.localRotation);

        // Full aim to the side with half forward: the animator is expected to get AimHorizontal 1
        // and Forward 0.5, turret and body to turn to face +x (forward.x > 0.9), and the body to
        // stay at the origin while aiming.
        Host.SetAxis("Horizontal2", 1);
        Host.SetAxis("Vertical", 0.5f);
        Run(0.5f);
        var anim = player.GetComponent<Animator>();
        Assert.Equal(1, anim.GetFloat("AimHorizontal"));
        Assert.Equal(0.5f, anim.GetFloat("Forward"));
        Assert.True(control.player_turret.forward.x > 0.9f);
        Assert.True(player.transform.forward.x > 0.9f);
        Assert.Equal(Vector3.zero, player.transform.position);
    }

    [Fact]
    public void RollingWhileRIsHeldUntilStaminaRunsOut()
    {
        GameObject player = Player();
        player.AddComponent<CharacterMovement>();
        var stamina = Wire(player.AddComponent<PlayerStamina>());
        stamina.staminaTime = 0.5f;
        var actions = player.AddComponent<PlayerActions>();
        // Stamina lasts 0.5 s and the roll 1 s, so stamina ends the roll first: holding R for 0.2
        // s gives Roll true with stamina.time near 0.2, and by 0.6 s, past the 0.5 s limit, both
        // the roll field and the Roll flag are expected false.
        actions.rollTimer = 1;
        Host.Frame();
        Host.Press(KeyCode.R);
        Run(0.2f);
        Assert.True(player.GetComponent<Animator>().GetBool("Roll"));
        Assert.InRange(stamina.time, 0.19f, 0.21f);
        Run(0.4f);
        Assert.False(actions.roll);
        Assert.False(player.GetComponent<Animator>().GetBool("Roll"));
    }

    [Fact]
    public void SprintFillsStaminaUntilForcedOffThenItDrains()
    {
        GameObject player = Player();
        var move = player.AddComponent<CharacterMovement>();
        player.AddComponent<PlayerActions>();
        var stamina = Wire(player.AddComponent<PlayerStamina>());
        (stamina.staminaTime, stamina.staminaSlider.maxValue) = (0.5f, 0.5f);
        // Stamina time and its slider both top out at 0.5. Holding Shift, stamina.time climbs with
        // the slider (about 0.3 after 0.3 s); at 0.5 s sprint is forced off and the time already
        // falls back (0.48), reaching 0 within another second although Shift is still held.
        Host.Frame();
        Host.Press(KeyCode.LeftShift);
        Run(0.3f);
        Assert.InRange(stamina.time, 0.29f, 0.31f);
        Assert.Equal(stamina.time, stamina.staminaSlider.value, 0.03f);
        Run(0.2f);
        Assert.False(move.sprint);
        Assert.Equal(0.48f, stamina.time, 0.005f);
        Run(1);
        Assert.True(stamina.time <= 0);
        Host.Release(KeyCode.LeftShift);
        // After the release, a new tap turns sprint on again even with stamina empty, and it is
        // expected off after one more frame.
        Tap(KeyCode.LeftShift);
        Assert.True(move.sprint);
        Host.Frame();
        Assert.False(move.sprint);
    }

    [Fact]
    public void GunFiresBulletsThatHitCountsAmmoAndShakesTheCamera()
    {
        GunShoot gun = Gun(10, 20);
        // Automatic fire: 0.3 s with Space held spends two rounds (10 to 8) while the reserve of
        // 20 stays untouched, and the camera is expected off its rest position while firing.
        gun.automaticFire = true;
        EnemyHealth enemy = Enemy(new Vector3(0, 0, 5));
        Transform cam = Camera.main.transform;
        Vector3 rest = cam.position;
        Host.Press(KeyCode.Space);
        Run(0.3f);
        Host.Release(KeyCode.Space);
        Assert.Equal("8", gun.currentAmmoTxt.text);
        Assert.Equal("20", gun.reserveText.text);
        Assert.NotEqual(rest, cam.position);
        // The enemy sits 5 units ahead on +z; both bullets, 25 each at speed 1000, have landed by
        // now, 100 - 2 × 25 = 50, and the shake has settled back to the rest position.
        Run(0.4f);
        Assert.Equal(50, enemy.currentHealth);
        Assert.Equal(rest, cam.position);
    }

    [Fact]
    public void GunReloadsFromAShortReserveAndSaysSo()
    {
        GunShoot gun = Gun(6, 3);
        // 6 rounds with 3 in reserve and a magazine of 10: the reload wants 4 but gets the 3 there
        // are, giving 9 and 0, and shows "Reloading..." until the notice clears within a second.
        Tap(KeyCode.U);
        Assert.Equal((9, 0), (gun.currentAmmo, gun.reserve));
        Assert.Equal("Reloading...", gun.gunInfoText.text);
        Run(1);
        Assert.Equal("", gun.gunInfoText.text);

        // TempHolder's pickUpAmount is moved into the reserve within a frame and set back to 0, so
        // the same pickup is not added twice.
        gun.GetComponentInParent<TempHolder>().pickUpAmount = 30;
        Host.Frame();
        Assert.Equal((30, 0), (gun.reserve, gun.GetComponentInParent<TempHolder>().pickUpAmount));
        // Loading scene 2 is expected to reset the reserve to the 40 that the Gun builder set as
        // startingAmmo.
        SceneManager.LoadScene(2);
        Assert.Equal(40, gun.reserve);
    }

    [Fact]
    public void SemiAutomaticGunFiresOncePerPressAndReloadsWhenEmpty()
    {
        // One round and 5 in reserve: holding Space for 0.6 s fires once and empties the gun, and
        // the 0.5 s reload then moves all 5 in, giving (5, 0); only one bullet copy exists, so a
        // held key does not repeat a semi-automatic shot.
        GunShoot gun = Gun(1, 5);
        Host.Press(KeyCode.Space);
        Run(0.6f);
        Host.Release(KeyCode.Space);
        Assert.Equal((5, 0), (gun.currentAmmo, gun.reserve));
        Assert.Equal(1, Copies("bullet"));
    }

    [Fact]
    public void EmptyGunSwitchesToThePrimaryWeapon()
    {
        GunShoot gun = Gun(0, 0);
        var weapons = gun.GetComponentInParent<WeaponSwitch>();
        // With no ammo anywhere, switching to the secondary and pressing fire is expected to set
        // outofammo and bring back the primary weapon, showing it and hiding the secondary,
        // without spawning a bullet.
        weapons.SwitchSecondaryWeapon();
        Tap(KeyCode.Space);
        Assert.True(gun.outofammo);
        Assert.True(weapons.primaryWeaponActive && weapons.primaryWeapon.activeSelf);
        Assert.False(weapons.secondaryWeaponActive || weapons.secondaryWeapon.activeSelf);
        Assert.Null(Copy("bullet"));
    }

    [Fact]
    public void TracedShotDrawsToWhatTheCentreRayHitsAndReloads()
    {
        MainCamera(Vector3.forward);
        // GunScript sits on its own object with an Animator; gunEnd is set off the centre line at
        // (0.5, -0.5, 1), so the line's start can be told apart from the ray's origin.
        var gun = Wire(Add<GunScript>(Add<Animator>().gameObject));
        gun.gunEnd.position = new Vector3(0.5f, -0.5f, 1);
        var line = gun.gameObject.AddComponent<LineRenderer>();
        (gun.currentAmmo, gun.reserve, gun.magAmmo, gun.reloadTimer) = (2, 5, 2, 0.5f);
        // Two spheres of the default radius 0.5 on the centre line: a ray along +z from the camera
        // at the origin enters the nearer one at z = 10 - 0.5 = 9.5, the point the line is
        // expected to end at, and the farther one is passed over.
        Add<SphereCollider>(position: new Vector3(0, 0, 10));
        Add<SphereCollider>(position: new Vector3(0, 0, 20));
        Host.Frame();
        Host.PressButton("Fire3");
        Host.Frame();
        Assert.Equal(1, gun.currentAmmo);
        Assert.True(line.enabled);
        Assert.Equal(gun.gunEnd.position, line.GetPosition(0));
        Assert.Equal(new Vector3(0, 0, 9.5f), line.GetPosition(1));
        // The traced line is expected to show for less than 0.1 s.
        Run(0.1f);
        Assert.False(line.enabled);
        // With Fire3 still held for another 0.5 s the second round goes and the reload fills the
        // 2-round magazine from the reserve, 5 - 2 = 3, giving (2, 3) after the release.
        Run(0.5f);
        Host.ReleaseButton("Fire3");
        Host.Frame();
        Assert.Equal((2, 3), (gun.currentAmmo, gun.reserve));
        (gun.currentAmmo, gun.reserve) = (0, 0);
        // With nothing left, holding Fire3 for half a second is expected to leave the magazine at
        // 0.
        Host.Frame();
        Host.PressButton("Fire3");
        Run(0.5f);
        Assert.Equal(0, gun.currentAmmo);
    }

    [Fact]
    public void LaserMarksWhereTheRayHits()
    {
        var laser = Wire(Add<LaserAim>());
        // The laser faces +x from the origin and the target has radius 1 at x = 10, so the ray
        // enters it at 10 - 1 = 9, where the aimHit marker is expected after one frame.
        laser.weaponRange = 50;
        laser.transform.rotation = Quaternion.LookRotation(Vector3.right);
        Add<SphereCollider>(position: new Vector3(10, 0, 0)).radius = 1;
        Output(Host.Frame);
        Assert.Equal(new Vector3(9, 0, 0), laser.aimHit.transform.position);
    }

    [Fact]
    public void FlameBurnsWhileHeldItsColliderAfterTheDelay()
    {
        var move = Add<CharacterMovement>();
        var flamer = Wire(Add<FlameThrower>(move.gameObject));
        // The fire collider is expected to come on 0.2 s into firing: held for 0.1 s, flame and
        // backpack show with the collider still off, and by 0.3 s the collider is on.
        flamer.flameDisableTime = 0.2f;
        flamer.fireCollider.enabled = false;
        var pack = Add<FlameThrowBackpack>();
        (pack.flameThrower, pack.flamepack) = (flamer.gameObject, new GameObject());
        Host.Frame();
        Assert.False(flamer.flame.activeSelf);
        Host.Press(KeyCode.Space);
        Run(0.1f);
        Assert.True(flamer.flame.activeSelf && pack.flamepack.activeSelf);
        Assert.False(flamer.fireCollider.enabled);
        Run(0.2f);
        Assert.True(flamer.fireCollider.enabled);
        // aim is set so that the release can be seen to clear it: letting go of Space is expected
        // to turn off flame, collider and aim within one frame.
        move.aim = true;
        Host.Release(KeyCode.Space);
        Host.Frame();
        Assert.False(flamer.flame.activeSelf || flamer.fireCollider.enabled || move.aim);
        // Deactivating the flamethrower is expected to hide the backpack's flamepack as well.
        flamer.gameObject.SetActive(false);
        Host.Frame();
        Assert.False(pack.flamepack.activeSelf);
    }

    [Fact]
    public void BulletBladeAndBlastDamageTheEnemyUntilTheKillIsCounted()
    {
        GameData data = Data();
        EnemyHealth enemy = Enemy(Vector3.zero);
        Host.Frame();
        // Each damage object is made at the origin on top of the enemy with a trigger sphere, so
        // the next physics step finds a new overlapping pair and sends OnTriggerEnter; 30 from the
        // bullet leaves 70 and sets Hurt, and 30 from the blade leaves 40.
        var bullet = Add<ProjectileDamage>();
        bullet.damageAmount = 30;
        bullet.gameObject.AddComponent<SphereCollider>().isTrigger = true;
        Run(0.1f);
        Assert.Equal(70, enemy.currentHealth);
        Assert.True(enemy.GetComponent<Animator>().GetBool("Hurt"));
        var blade = Add<MeleeDamage>();
        blade.damageAmount = 30;
        blade.gameObject.AddComponent<SphereCollider>().isTrigger = true;
        Host.Frame();
        Assert.Equal(40, enemy.currentHealth);
        // The explosion collider is expected to finish the enemy from 40, count one kill and
        // destroy it, after which the destroyed enemy compares equal to null.
        Add<ExplodeCollider>().gameObject.AddComponent<SphereCollider>().isTrigger = true;
        Host.Frame();
        Assert.Equal(1, data.totalKills);
        Assert.True(enemy == null);
    }

    [Fact]
    public void EnemyDiesOnlyOnce()
    {
        GameData data = Data();
        EnemyHealth enemy = Enemy(Vector3.zero);
        Host.Frame();
        // 99 damage leaves 1 health and no kill; the next 1 kills, and the 50 after death must not
        // count again, so after the frame totalKills is 1 and the Enemy tag finds nothing.
        enemy.TakeDamage(99);
        Assert.Equal(0, data.totalKills);
        enemy.TakeDamage(1);
        enemy.TakeDamage(50);
        Host.Frame();
        Assert.Equal(1, data.totalKills);
        Assert.Null(GameObject.FindGameObjectWithTag("Enemy"));
    }

    static ThrowExplosives Gadgets(string gadget)
    {
        // Chooses the gadget through GameData.gadgetType and gives a 0.5 s plant time; the tests
        // then set the stock counts on GameData.instance.
        GameData data = Data();
        data.gadgetType = gadget;
        var gadgets = Wire(Player().AddComponent<ThrowExplosives>());
        (gadgets.gadget1Name, gadgets.gadget2Name, gadgets.gadget3Name) = ("SeekerMine", "RemoteBomb", "Drone");
        gadgets.plantTime = 0.5f;
        Host.Frame();
        return gadgets;
    }

    [Fact]
    public void GadgetIsPlantedAfterPlantTimeAndItsNoticeClears()
    {
        ThrowExplosives gadgets = Gadgets("SeekerMine");
        GameData.instance.seekerMines = 1;
        // The first tap is expected to leave the notice empty and the second to start the Plant
        // animation; after the 0.5 s plant time one seekerMine copy exists, the stock drops from 1
        // to 0 and the notice shows, clearing within 1.5 s.
        Tap(KeyCode.K);
        Assert.Equal("", gadgets.inGameText.text);
        Tap(KeyCode.K);
        Assert.True(gadgets.GetComponent<Animator>().GetBool("Plant"));
        Run(0.5f);
        Assert.Equal(1, Copies("seekerMine"));
        Assert.Equal(0, GameData.instance.seekerMines);
        Assert.Equal("[ Tear Gas Out ]", gadgets.inGameText.text);
        Run(1.5f);
        Assert.Equal("", gadgets.inGameText.text);
        // With the stock used up, another tap gives the no-stock notice.
        Tap(KeyCode.K);
        Assert.Equal("[ NO Tear Gas ]", gadgets.inGameText.text);
    }

    [Fact]
    public void GadgetNoticesWithoutStockAndOneDronePerLevel()
    {
        ThrowExplosives gadgets = Gadgets("RemoteBomb");
        // With no remote bombs, tapping plants nothing and shows the no-stock notice; once 2 are
        // in stock one is planted and 1 is left.
        Tap(KeyCode.K);
        Run(0.5f);
        Assert.Null(Copy("remoteBomb"));
        Assert.Equal("[ NO C4 Bombs]", gadgets.inGameText.text);
        GameData.instance.remoteBombs = 2;
        Run(1.5f);
        Tap(KeyCode.K);
        Run(0.5f);
        Assert.Equal(("[ C4 BOMB PLANTED ]", 1), (gadgets.inGameText.text, GameData.instance.remoteBombs));

        // An empty gadgetType is the case of no gadget chosen.
        GameData.instance.gadgetType = "";
        Run(1.5f);
        Tap(KeyCode.K);
        Assert.Equal("[ NO GADGET ADDED ]", gadgets.inGameText.text);

        GameData.instance.gadgetType = "Drone";
        Host.Frame();
        // Two levels with two drone attempts each, 0.6 s apart to pass the 0.5 s plant time, and a
        // scene load between: two drone copies in all means one drone per level however often K is
        // tapped.
        for (int level = 0; level < 2; level++)
        {
            for (int press = 0; press < 2; press++)
            {
                Tap(KeyCode.K);
                Run(0.6f);
            }
            SceneManager.LoadScene(1);
        }
        Assert.Equal(2, Copies("drone"));
    }

    [Fact]
    public void SeekerMineExplodesOnTheNearestEnemy()
    {
        GameObject player = Player();
        // Enemies at z = 6 and z = -10 are 4 and 12 away from the mine at z = 2, so the mine is
        // expected to be pulled to the nearer one and blow up there: the explosion copy lands past
        // z = 4 and the mine is destroyed.
        Enemy(new Vector3(0, 0, 6));
        Enemy(new Vector3(0, 0, -10));
        var mine = Add<Grenade>(position: new Vector3(0, 0, 2));
        mine.gameObject.AddComponent<Rigidbody>();
        mine.gameObject.AddComponent<SphereCollider>().isTrigger = true;
        (mine.seekerMine, mine.attractionStrength, mine.myTransform, mine.player) = (true, 20, mine.transform, player);
        mine.explosion = Prefab("boom");
        Run(1.5f);
        Assert.True(mine == null);
        Assert.True(Copy("boom").transform.position.z > 4);
    }

    [Fact]
    public void RemoteBombShowsItsExplosionAfterTheCountdown()
    {
        GameObject player = Player();
        var bomb = Add<Grenade>(position: new Vector3(0, 0, 2));
        bomb.gameObject.AddComponent<Rigidbody>();
        (bomb.remoteBomb, bomb.countDownTimer, bomb.lifeTime, bomb.myTransform, bomb.player) = (true, 1, 5, bomb.transform, player);
        // The explosion is an inactive child; with countDownTimer 1 it is expected still hidden at
        // 0.9 s and shown by 1.1 s.
        bomb.remoteBombExplosion = Add<Transform>(bomb.gameObject, active: false).gameObject;
        Run(0.9f);
        Assert.False(bomb.remoteBombExplosion.activeSelf);
        Run(0.2f);
        Assert.True(bomb.remoteBombExplosion.activeSelf);
    }

    [Fact]
    public void DroneSeeksShootsAndRunsOutOfBattery()
    {
        GameData data = Data();
        Player();
        Enemy(new Vector3(5, 0, 0));
        Enemy(new Vector3(-6, 0, 0));
        // The enemies sit at x = 5 and x = -6, so the nearer one is at +x. The drone moves at
        // speed 10 with range 3 and a 3 s battery, and its shots do 50, so two hits kill a
        // 100-health enemy.
        var drone = Wire(Add<Drone>());
        drone.gameObject.AddComponent<Rigidbody>();
        drone.gameObject.AddComponent<AudioSource>();
        (drone.myTransform, drone.speed, drone.Range, drone.batteryLife, drone.bulletSpeed) = (drone.transform, 10, 3, 3, 500);
        drone.batteryLifeSlider.maxValue = 3;
        drone.bulletSpawn = Add<Transform>(drone.gameObject);
        drone.bulletPrefab = Prefab("shot");
        drone.bulletPrefab.AddComponent<Rigidbody>();
        drone.bulletPrefab.AddComponent<SphereCollider>().isTrigger = true;
        drone.bulletPrefab.AddComponent<ProjectileDamage>().damageAmount = 50;
        // At 0.5 s it is still searching, moving and facing toward +x, with no shot yet; by 1 s it
        // reports a target and has fired.
        Run(0.5f);
        Assert.Equal("Searching", drone.droneInfo.text);
        Assert.True(drone.transform.position.x > 0 && drone.transform.forward.x > 0.5f);
        Assert.Null(Copy("shot"));
        Run(0.5f);
        Assert.Equal("Target", drone.droneInfo.text);
        Assert.NotNull(Copy("shot"));
        // By 2 s the +x enemy is dead and the drone faces the other one at -x; by 3.1 s, past the
        // 3 s battery, both are dead and the drone reports no battery with the slider at its
        // maximum of 3.
        Run(1);
        Assert.Equal(1, data.totalKills);
        Assert.True(drone.transform.forward.x < -0.5f);
        Run(1.1f);
        Assert.Equal(2, data.totalKills);
        Assert.Equal("No Battery", drone.droneInfo.text);
        Assert.Equal(3, drone.batteryLifeSlider.value);
    }

    [Fact]
    public void WeaponDropIsShownUntilItIsEmpty()
    {
        GameObject player = Player();
        GunShoot shotgun = Gun(1, 0, player);
        var drops = player.GetComponent<WeaponDropPickUp>();
        (drops.weaponDrop1Name, drops.weaponDrop2Name) = ("Shotgun", "Sniper");
        (drops.weaponDrop1, drops.weaponDrop2) = (shotgun.gameObject, new GameObject());
        // The drop starts 5 units away, out of reach of the player's sphere (5 > 0.5 + 0.5), and
        // is then moved onto the player, so the overlap begins in a later step and the trigger
        // fires once.
        var drop = Add<WeaponDrop>(position: new Vector3(5, 0, 0));
        drop.weaponName = "Shotgun";
        drop.gameObject.AddComponent<SphereCollider>().isTrigger = true;
        Run(0.1f);
        drop.transform.position = Vector3.zero;
        Run(0.1f);
        Assert.True(drop == null);
        Assert.True(shotgun.gameObject.activeSelf);
        Assert.False(drops.primaryWeapon.activeSelf || drops.secondaryWeapon.activeSelf || drops.weaponDrop2.activeSelf);
        // The shotgun holds 1 round and no reserve: one shot empties it, and a frame later the
        // drop is given up, activeWeaponDropName is "none" again and the primary weapon is back.
        Tap(KeyCode.Space);
        Host.Frame();
        Assert.Equal("none", drops.activeWeaponDropName);
        Assert.True(drops.primaryWeapon.activeSelf);
        Assert.False(shotgun.gameObject.activeSelf);
    }

    [Fact]
    public void OnlyTheChosenMeleeWeaponIsShown()
    {
        // The stored name selects the second of the three melee weapons, and only that one is
        // expected to be shown.
        Data().activeMeleeWeaponName = "meleeWeapon2Name";
        var melee = Wire(Add<MeleeWeaponManager>());
        Host.Frame();
        Assert.True(melee.meleeWeapon2.activeSelf);
        Assert.False(melee.meleeWeapon1.activeSelf || melee.meleeWeapon3.activeSelf);
    }

    [Fact]
    public void KeyOneShowsTheActiveWeaponIcon()
    {
        var weapons = Player().AddComponent<WeaponSwitch>();
        var icons = Wire(Add<SwitchManager>());
        // Icons change only on an Alpha1 tap: setting primaryWeaponActive and passing a frame
        // without the key leaves the primary icon hidden until the next tap.
        weapons.secondaryWeaponActive = true;
        Tap(KeyCode.Alpha1);
        Assert.True(icons.secondaryWeaponIcon.activeSelf);
        Assert.False(icons.primaryWeaponIcon.activeSelf);
        weapons.primaryWeaponActive = true;
        Host.Frame();
        Assert.False(icons.primaryWeaponIcon.activeSelf);
        Tap(KeyCode.Alpha1);
        Assert.True(icons.primaryWeaponIcon.activeSelf);
    }

    /// <summary>
    /// Made 5 units off and moved onto the player after a frame, so the physics step sees a fresh
    /// overlap; the pickup is expected to be destroyed and its fx copy made whether or not it
    /// healed.
    /// </summary>
    static HealthPickUp Heal(PlayerHealth player)
    {
        var pickup = Add<HealthPickUp>(position: new Vector3(5, 0, 0));
        (pickup.value, pickup.pickUpFX) = (25, Prefab("fx"));
        pickup.gameObject.AddComponent<SphereCollider>().isTrigger = true;
        Host.Frame();
        pickup.transform.position = player.transform.position;
        Host.Frame();
        Assert.True(pickup == null);
        Assert.NotNull(Copy("fx"));
        return pickup;
    }

    [Fact]
    public void HealthPickupHealsBelowAHundred()
    {
        var player = Player().AddComponent<PlayerHealth>();
        player.currentHealth = 50;
        // Below a hundred the full 25 is added: 50 + 25 = 75.
        Heal(player);
        Assert.Equal(75, player.currentHealth);
    }

    [Fact]
    public void HealthPickupDoesNotHealPastAHundredNorRaiseTheDead()
    {
        var player = Player().AddComponent<PlayerHealth>();
        // At 100 the pickup adds nothing; a player at 0 health stays dead and at 0, so a pickup
        // never revives.
        Heal(player);
        Assert.Equal(100, player.currentHealth);
        player.currentHealth = 0;
        Host.Frame();
        Heal(player);
        Assert.True(player.isDead);
        Assert.Equal(0, player.currentHealth);
    }

    [Fact]
    public void CoinAddsItsValueToCash()
    {
        GameData data = Data();
        data.cash = 100;
        Player();
        var coin = Wire(Add<CoinPickUp>(position: new Vector3(5, 0, 0)));
        (coin.cashMin, coin.cashMax, coin.cashPickUpFX) = (5, 7, Prefab("fx"));
        // The coin's value is expected to be 5 or 6 for cashMin 5 and cashMax 7, as the stub's int
        // Random.Range leaves the maximum out, and the label shows that value.
        coin.gameObject.AddComponent<SphereCollider>().isTrigger = true;
        Run(0.1f);
        int value = coin.value;
        Assert.InRange(value, 5, 6);
        Assert.Equal(value.ToString(), coin.cashValue.text);
        // Moving the coin onto the player at the origin adds its value to the 100 cash, destroys
        // the coin and leaves an fx copy.
        coin.transform.position = Vector3.zero;
        Host.Frame();
        Assert.Equal(100 + value, data.cash);
        Assert.True(coin == null);
        Assert.NotNull(Copy("fx"));
    }

    [Fact]
    public void RankFollowsKillsAndCashIsShown()
    {
        GameData data = Data();
        data.cash = 250;
        var stats = Wire(Add<GameStats>());
        var rewards = Wire(stats.gameObject.AddComponent<CashRewards>());
        (rewards.beginnerKills, rewards.noviceKills, rewards.proKills, rewards.legendaryKills) = (5, 5, 20, 50);
        // Each call sets the kill count and runs 0.04 s. With thresholds 5, 5, 20 and 50, 5 kills
        // is BEGINNER, 6 passes the novice mark, 21 passes 20 and 51 passes 50, so each rank is
        // reached only above its threshold.
        string Rank(int kills)
        {
            data.totalKills = kills;
            Run(0.04f);
            return rewards.playerStatus.text;
        }
        Assert.Equal("BEGINNER", Rank(5));
        Assert.Equal("NOVICE", Rank(6));
        Assert.Equal("PROFESSIONAL", Rank(21));
        Assert.Equal("LEGENDARY", Rank(51));
        // The reward label shows the cash, 250.
        Assert.Equal("250", rewards.rewardText.text);
    }

    [Fact]
    public void KillsKeepTheirBestAndTheClockCountsDays()
    {
        GameData data = Data();
        var stats = Wire(Add<GameStats>());
        (stats.dayLength, stats.speed) = (7200, 3600);
        // Kills drop from 9 to 4 after a frame, yet 9 is shown and written back, so the kill count
        // never falls below its best.
        data.totalKills = 9;
        Host.Frame();
        data.totalKills = 4;
        Run(1);
        Assert.Equal("9", stats.killsText.text);
        Assert.Equal(9, data.totalKills);
        Assert.Equal("01:01", stats.timeText.text);
        // dayLength 7200 at speed 3600 makes one day out of 7200 / 3600 = 2 s of running; after
        // about 2.1 s days is expected to be 1.
        Run(1.1f);
        Assert.Equal(1, data.days);
    }

    [Fact]
    public void OneTimeOfDayIsShown()
    {
        var cycle = Wire(Add<DayNightCycle>());
        Run(0.1f);
        // Exactly one of the four time-of-day objects is expected to be active.
        Assert.Single(new[] { cycle.morningTime, cycle.dayTime, cycle.eveningTime, cycle.nightTime }, t => t.activeSelf);
    }

    [Fact]
    public void OneSpawnPointIsActive()
    {
        var spawn = Add<PlayerRandomSpawn>();
        spawn.spawnPoints = Enumerable.Range(0, 4).Select(i => new GameObject()).ToArray();
        Host.Frame();
        // Among the four points, only the one at randomSpawnIndex is expected to be active.
        Assert.Equal(new[] { spawn.randomSpawnIndex }, Enumerable.Range(0, 4).Where(i => spawn.spawnPoints[i].activeSelf));
    }

    [Fact]
    public void FlyOverSpawnsObjectsThatFlyAlongTheirForward()
    {
        var flyOver = Add<FlyOver>();
        // spawnTime 1 means no plane by 0.9 s and one at 1 s. Its spawn point faces +x at height
        // 5, so after 0.5 s of flight it is expected past x = 0.5 with z unchanged and y still
        // exactly 5, the stub physics having no gravity; a second plane exists by 2.1 s.
        flyOver.spawnTime = 1;
        GameObject plane = Prefab("plane");
        plane.AddComponent<Rigidbody>();
        plane.AddComponent<HoverMotion>().speed = 10;
        flyOver.hoverObject = new[] { plane };
        flyOver.spawnPoint = new[] { Add<Transform>(position: new Vector3(0, 5, 0)) };
        flyOver.spawnPoint[0].rotation = Quaternion.LookRotation(Vector3.right);
        Run(0.9f);
        Assert.Null(Copy("plane"));
        Run(0.1f);
        Run(0.5f);
        Vector3 at = Copy("plane").transform.position;
        Assert.True(at.x > 0.5f && System.Math.Abs(at.z) < 0.01f && at.y == 5, at.ToString());
        Run(0.6f);
        Assert.Equal(2, Copies("plane"));
    }

    [Fact]
    public void OneCopyPerSetFlag()
    {
        var spawner = Wire(Add<InstantiateObject>());
        spawner.ObjectCreate = Prefab("crate");
        // Setting the flag is expected to make one crate copy and clear the flag, so no second
        // copy follows.
        spawner.instantiateGameObject = true;
        Run(0.1f);
        Assert.Equal(1, Copies("crate"));
        Assert.False(spawner.instantiateGameObject);
    }

    [Fact]
    public void ImpactPlaysItsClipAndGoes()
    {
        var audio = Add<AudioSource>();
        var impact = audio.gameObject.AddComponent<ImpactDestroy>();
        (impact.hitClip, impact.destroyTime) = (new AudioClip(), 0.5f);
        // After a frame the source plays hitClip; with destroyTime 0.5 the object is still there
        // at 0.4 s and gone by 0.6 s, read through Object's bool conversion, which is false once
        // destroyed.
        Host.Frame();
        Assert.True(audio.isPlaying);
        Assert.Same(impact.hitClip, audio.clip);
        Run(0.4f);
        Assert.True(impact);
        Run(0.2f);
        Assert.False(impact);
    }

    [Fact]
    public void ResetRevivesThePlayerForTwoSeconds()
    {
        GameObject player = Player();
        var health = player.AddComponent<PlayerHealth>();
        GunShoot gun = Gun(0, 0, player);
        var weapons = player.GetComponent<WeaponSwitch>();
        player.GetComponent<WeaponDropPickUp>().secondaryWeapon = weapons.secondaryWeapon = gun.gameObject;
        Add<DisableShield>(player);
        var reset = Add<ResetPlayer>();
        // Health 0 leaves the player dead with the primary weapon active two frames later. Reset
        // is expected to restore health to 100, set revivePlayer for 2 s, show the secondary gun
        // again with a reserve of 150 and hide the primary.
        health.currentHealth = 0;
        Host.Frame();
        Host.Frame();
        Assert.True(health.isDead && weapons.primaryWeaponActive);
        reset.Reset();
        Host.Frame();
        Assert.Equal((100f, false, true), (health.currentHealth, health.isDead, health.revivePlayer));
        Assert.True(weapons.secondaryWeaponActive && gun.gameObject.activeInHierarchy);
        Assert.False(weapons.primaryWeaponActive || weapons.primaryWeapon.activeSelf);
        Assert.Equal(150, gun.reserve);
        Run(2);
        Assert.False(health.revivePlayer);
        // PlayerStart on its own restores full health from 30.
        health.currentHealth = 30;
        reset.PlayerStart();
        Assert.Equal(100, health.currentHealth);
    }

    [Fact]
    public void JoysticksHideWhileThePlayerIsDead()
    {
        var health = Player().AddComponent<PlayerHealth>();
        var dead = Wire(Add<PlayerDeadManage>());
        // Both joysticks hide while health is 0 and come back once health is above 0 again.
        health.currentHealth = 0;
        Host.Frame();
        Assert.False(dead.joyStick1.activeSelf || dead.joyStick2.activeSelf);
        health.currentHealth = 20;
        Host.Frame();
        Assert.True(dead.joyStick1.activeSelf && dead.joyStick2.activeSelf);
    }

    [Fact]
    public void DamageNumberAppearsUnderTheCanvasAndSplits()
    {
        GameObject canvas = new GameObject("Canvas");
        GameObject number = Prefab("number");
        number.AddComponent<RectTransform>();
        number.AddComponent<Text>();
        var fx = number.AddComponent<fortniteTextFX>();
        fx.leftSpawner = Prefab("left");
        fx.leftSpawner.AddComponent<Text>();
        fx.rightSpawner = Prefab("right");
        fx.rightSpawner.AddComponent<Text>();
        // Seeding the generator fixes the random values the number copy draws. The number is
        // expected between 10 and 19, two digits starting with 1, so after 1.1 s its own text
        // clears and it splits into a left copy showing "1" and a right copy showing the other
        // digit, both parented under the object named Canvas.
        Random.InitState(3);
        var shown = Object.Instantiate(fx, Vector3.zero, Quaternion.identity);
        Assert.InRange(shown.randomNumber, 10, 19);
        Assert.Same(canvas.transform, shown.transform.parent);
        Assert.Equal(shown.randomNumber.ToString(), shown.GetComponent<Text>().text);
        Run(1.1f);
        Assert.Equal("", shown.GetComponent<Text>().text);
        Assert.Equal("1", Copy("left").GetComponent<Text>().text);
        Assert.Equal(shown.randomNumber.ToString().Substring(1), Copy("right").GetComponent<Text>().text);
        Assert.Same(canvas.transform, Copy("right").transform.parent);
    }

    [Fact]
    public void ParticleSystemsTakeTheirGradients()
    {
        var changer = Add<particleColorChanger>();
        // One entry with a gradient and two particle systems; after a frame each system's
        // color-over-lifetime gradient is expected to be that very Gradient object.
        var fire = new particleColorChanger.colorChange { customer_Gradient = new Gradient() };
        fire.colored_ParticleSystem = new[] { Add<ParticleSystem>(), Add<ParticleSystem>() };
        changer.colorChangeList = new[] { fire };
        Host.Frame();
        Assert.All(fire.colored_ParticleSystem, p => Assert.Same(fire.customer_Gradient, p.colorOverLifetime.color.gradient));
    }
}
