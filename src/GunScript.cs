/*
 * Drives a hitscan gun from Update: it pushes weaponType to the parent Animator, fires while Fire3
 * is held, recomputes outofammo, then may start a reload that refills the magazine from reserve.
 * Shots and reloads share timer, which a shot zeroes and which clears isReloading once it reaches
 * reloadTimer, so a reload flag lasts until reloadTimer seconds after the last shot.
 */
using UnityEngine;
using System.Collections;

public class GunScript : MonoBehaviour {

    [Header("Weapon Properties")]
    public int weaponType;
    public int gunDamage = 1;
    public float fireRate = 0.25f;
    public float weaponRange = 50f;
    public float hitForce = 100f;
    public Transform gunEnd;

    private Animator anim;
    private LineRenderer laserLine;
    private WaitForSeconds shootDuration = new WaitForSeconds(.07f);

    private float nextFire;
	public float timeBetweenBullets = 0.15f;

    [Header("Ammo")]
    public int currentAmmo;
    public int reserve;
    public int magAmmo;

    public bool outofammo;
    public bool isReloading;
    public float reloadTimer;

    [Space(10)]
    float timer;

    Camera m_Cam;

    // Use this for initialization
    void Start ()
	{
        anim = GetComponentInParent<Animator>();
        laserLine = GetComponent<LineRenderer>();

        m_Cam = Camera.main;
    }

    void UpdateWeaponType()
    {
        anim.SetInteger("WeaponType", weaponType);
    }

    void Shoot ()
	{

        if (ControlFreak2.CF2Input.GetButton("Fire3") && !outofammo && !isReloading && Time.time > nextFire)
        {
            currentAmmo--;
            timer = 0;

            // Sets the cooldown: with fireRate 0.25, a shot at 10.0 s allows the next one only
            // once Time.time passes 10.25.
            nextFire = Time.time + fireRate;

            StartCoroutine(ShotEffect());

            // Viewport (0.5, 0.5) is the screen centre, so the hit test runs along the camera's
            // forward axis rather than from the muzzle; only the drawn line starts at gunEnd.
            Vector3 rayOrigin = m_Cam.ViewportToWorldPoint(new Vector3(0.5f, 0.5f, 0f));

            laserLine.SetPosition(0, gunEnd.position);

            RaycastHit hit;
            if (Physics.Raycast(rayOrigin, m_Cam.transform.forward, out hit, weaponRange))
            {
                laserLine.SetPosition(1, hit.point);
            }
            else
            {
                laserLine.SetPosition(1, rayOrigin + (m_Cam.transform.forward * weaponRange));
            }
        }
 
    }

    private IEnumerator ShotEffect()
    {
        anim.SetTrigger("Shoot");

        laserLine.enabled = true;
        // Keeps the line visible for about 0.07 s per shot.
        yield return shootDuration;
        laserLine.enabled = false;
    }

    void Update ()
	{
        UpdateWeaponType();
        Shoot();
        NoAmmo();
        Reload();

        timer += Time.deltaTime;
        if (timer >= reloadTimer)
        {
            NoReload();
        }

    }

    public void AmmoManager()
    {
        int ammoSum = currentAmmo + reserve;

        // With magAmmo 30, current 5 and reserve 40 give 45, so the else branch moves 25 rounds
        // and leaves 30 and 15; current 5 and reserve 10 give 15, all of which goes into the
        // magazine.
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
        }
        else
        {
            outofammo = false;
        }
    }

    public void NoReload()
    {
        isReloading = false;
    }

    public void Reload()
    {
        if (outofammo)
        {
            return;
        }

        // An empty magazine forces a reload even mid-reload or without T; the outofammo return
        // above stops it when reserve is empty too.
        if ((ControlFreak2.CF2Input.GetKey(KeyCode.T) && currentAmmo != magAmmo && !isReloading) || currentAmmo <= 0)
        {
            isReloading = true;
            anim.SetTrigger("Reload");
            AmmoManager();
        }
    }
}
