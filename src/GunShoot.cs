using UnityEngine;
using System.Collections;
using UnityEngine.UI;

/// <summary>
/// Projectile weapon. It spawns a force-driven bullet with sound, shell, muzzle flash and camera
/// shake, tracks magazine and reserve, and switches to the primary weapon once both are empty.
/// </summary>
public class GunShoot : MonoBehaviour {

    Animator anim;
    AudioSource gunAudio;
    public AudioClip shotClip;
    public AudioClip reloadClip;

    public bool gunDown;
    public float gunDownTimer = 2f;

    [Header("Weapon Transform")]
    public GameObject bulletPrefab;
    public Transform bulletSpawn;

    [Header("Ammo Manage")]
    public Text gunInfoText;
    public Text currentAmmoTxt;
    public Text reserveText;
    public int startingAmmo;
    public int currentAmmo;
    public int reserve;
    public int magAmmo;
    public bool outofammo;
    public bool isReloading;
    public float reloadTimer;

    [Header("Projectile Shoot")]
    public bool automaticFire;
    public GameObject muzzleFlash;
    public GameObject closeCollider;
    public float muzzleFlashTimer;
    public float bulletSpeed = 6f;
    public float bulletTime = 2f;
    public float fireRate = 0.25f;
    public float nextFire;

    [Header("Shells And Clips")]
    public GameObject shell;
    public Transform shellSpawn;
    public GameObject clip;
    public Transform clipSpawn;

    //temp holder and other scripts.
    TempHolder tempHold;
    WeaponSwitch weaponSwitch;

    //cooldown,
    [Space(10)]
    public float rnextFire;

    [Header("Melee Weapon")]
    public float block;

    [Header("Weapon Type")]
    public bool projectileWeapon;
    public bool raycastWeapon;
    public bool noWeapon;
    public bool meleeWeapon;

    float timer;

    // Access other scripts
    PlayerActions playerActions;
    CharacterMovement cMovement;

    GameObject cam;
    CameraShakeManage camShake;
    // Use this for initialization

    void Awake()
    {
        //resets reserve ammo.
        AmmoManager();
        outofammo = false;
    }

    void Start ()
	{
        playerActions = GetComponentInParent<PlayerActions>();
        gunAudio = GetComponentInParent<AudioSource>();

        anim = GetComponentInParent<Animator>();
        cMovement = GetComponentInParent<CharacterMovement>();

        gunDown = true;
        tempHold = GetComponentInParent<TempHolder>();
        weaponSwitch = GetComponentInParent<WeaponSwitch>();
    }
	
	// Update is called once per frame
	void Update ()
	{
        //Text for ammo UI
        currentAmmoTxt.text = currentAmmo.ToString();
        reserveText.text = reserve.ToString();

        //Find camera in the sceen for camera shake.
        cam = GameObject.FindGameObjectWithTag("MainCamera");
        camShake = cam.GetComponent<CameraShakeManage>();

        //Check user input for weapon align or aim.
        if (ControlFreak2.CF2Input.GetKeyDown(KeyCode.P))
        {
            Aiming();
        }

        //Check user input for weapon shoot.
        if (!automaticFire && ControlFreak2.CF2Input.GetKeyDown(KeyCode.Space) && !outofammo && !isReloading && Time.time > nextFire)
        {
            ProjectileFire();
        }

        if (automaticFire && ControlFreak2.CF2Input.GetKey(KeyCode.Space) && !outofammo && !isReloading && Time.time > nextFire)
        {
            ProjectileFire();
        }
        // NoAmmo runs first so Reload sees this frame's outofammo and does nothing when both
        // counts are empty.
        NoAmmo();
        Reload();

        //if player does nothing for x amount time stop running the animation of attacking.
        if (timer >= reloadTimer)
        {
            NoReload();
        }
        if(timer >= gunDownTimer)
        {
            NotAttacking();
        }
        timer += Time.deltaTime;

        //if picking up ammo add it to reserve.
        if(tempHold.pickUpAmount > 0)
        {
            reserve += tempHold.pickUpAmount;
            tempHold.pickUpAmount = 0;
        }
    }

    void OnCollisionEnter (Collision other)
	{
        if (other.gameObject.tag == "Targets")
        {
            Debug.LogError("Collision with target detected");
        }
	}

    //if player can fire spawn in a bullet in the direction the character is facing apply a force to  it then destroy it
    public void ProjectileFire()
    {
        // This repeats the nextFire check and also blocks firing while rolling or when this is not
        // a projectile weapon.
        if (Time.time > nextFire && projectileWeapon && !playerActions.roll)
        {
            //Shake Camera.
            camShake.shakeDuration = 0.1f;
            camShake.shakeAmount = 0.02f;

            currentAmmo--;
            timer = 0;

            gunAudio.clip = shotClip;
            gunAudio.Play();

            //Shell Recoil implementation.
            Instantiate(shell, shellSpawn.position, shellSpawn.rotation);

            GameObject bulletProjectile = Instantiate(bulletPrefab, bulletSpawn.position, bulletSpawn.rotation);
            nextFire = Time.time + fireRate;
            //Muzzle Flash Imp.
                StartCoroutine(MuzzleFlash());

            // bulletSpeed is a single force along the bullet's forward, and the bullet is
            // destroyed bulletTime seconds later whether it hit or not.
            bulletProjectile.GetComponent<Rigidbody>().AddForce(bulletProjectile.transform.forward * bulletSpeed);
            Destroy(bulletProjectile, bulletTime);
        }
    }
  
    //Aim Down sights method to align camera.
    public void Aiming()
    {
        if(Time.time > nextFire && projectileWeapon && !playerActions.roll)
        {
            timer = 0;
            gunDown = false;
            anim.SetBool("GunDown", gunDown);
        }
    }
   
    //Muzzle flash when firing gun....
    IEnumerator MuzzleFlash()
    {
        muzzleFlash.SetActive(true);
        closeCollider.SetActive(true);

        // The flash and closeCollider are shown together for muzzleFlashTimer seconds.
        yield return new WaitForSeconds(muzzleFlashTimer);
        muzzleFlash.SetActive(false);
        closeCollider.SetActive(false);
    }
 

    public void NoReload()
    {
        isReloading = false;
    }

    //Access Animation for clips and events and other things for the gun...
    public void Reload()
    {
        if (outofammo)
        {
            return;
        }

        // Besides refilling, a reload plays the reload clip, spawns a clip object and shows
        // "Reloading..." for one second.
        if ((ControlFreak2.CF2Input.GetKey(KeyCode.U) && currentAmmo != magAmmo && !isReloading) || currentAmmo <= 0)
        {
            gunAudio.clip = reloadClip;
            gunAudio.Play();
            isReloading = true;
            anim.SetTrigger("Reload");
            AmmoManager();
            Instantiate(clip, clipSpawn.position, clipSpawn.rotation);
            gunInfoText.text = "Reloading...";
            StartCoroutine(GunInfoDisplay());
        }
    }

    IEnumerator GunInfoDisplay()
    {
        yield return new WaitForSeconds(1f);
        gunInfoText.text = string.Empty;
    }

    public void AmmoManager()
    {
        int ammoSum = currentAmmo + reserve;

        if (ammoSum <= magAmmo)
        {
            currentAmmo = ammoSum;
            reserve = 0;
        }
        else
        {
            int ammoRemover = magAmmo - currentAmmo;
            currentAmmo = magAmmo;
            reserve = reserve - ammoRemover;
        }
    }

    void NoAmmo()
    {
        if (reserve <= 0 && currentAmmo <= 0)
        {
                outofammo = true;
            // No switch happens while a pickup is pending, because Update adds it to reserve later
            // in the same frame.
            if (tempHold.pickUpAmount <= 0)
            {
                weaponSwitch.SwitchPrimaryWeapon();
            }
        }
        else
        {
                outofammo = false;
        }
    }
    void NotAttacking()
    {
        cMovement.aim = false;
    }
    //Triggered when level reset/restarted, resets reserveAmmo
    void OnLevelWasLoaded()
    {
        reserve = startingAmmo;
    }

}
