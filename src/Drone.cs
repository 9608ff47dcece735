/*
 * Drives a helper drone each frame: it picks the nearest object tagged Enemy, or falls back to the
 * object tagged Player when no enemy exists, then turns and pushes itself toward that target.
 * Update calls the steps in a fixed order because each one reads state the earlier one left:
 * GetTarget sets closest, CheckEnemyDistance sets inRange from it, and StopDrone uses both to
 * freeze movement, fire and set the status text. A running timer measured against batteryLife
 * stops shooting once it runs out and drives the battery slider.
 */
using UnityEngine;
using UnityEngine.UI;

public class Drone : MonoBehaviour
{
    AudioSource audioSource;
    public AudioClip shootClip;

    public GameObject[] gos;
    public GameObject closest;

    public GameObject player;
    public Transform myTransform;
    public float speed;

    Rigidbody mRigidbody;

    public float Range;
    public float AIdistance;
    public bool inRange;

    [Header("Drone Shoot")]
    public GameObject bulletPrefab;
    public Transform bulletSpawn;
    public float nextFire;
    public float bulletSpeed = 6.0f;
    public float bulletTime = 2.0f;
    public float fireRate = 0.25f;
    float timer;

    [Header("Drone Properties")]
    public Text droneInfo;
    public Slider batteryLifeSlider;
    public float batteryLife;
    public float time;
    public bool batteryDead;

    void Start()
    {
        mRigidbody = GetComponent<Rigidbody>();
        audioSource = GetComponent<AudioSource>();
    }

    void Update()
    {
        // Looked up by tag every frame, so the fallback target is whichever Player-tagged object
        // exists at that moment.
        player = GameObject.FindGameObjectWithTag("Player");
        GetTarget();
        LookAtTarget();
        FollowTarget();
        CheckEnemyDistance();
        StopDrone();
        UpdateBatteryLife();
    }

    void GetTarget()
    {
        gos = GameObject.FindGameObjectsWithTag("Enemy");
        closest = null;
        // Squared distances keep the same ordering without a square root; starting at infinity
        // lets the first enemy win, and with no enemies closest stays null. Enemies 3 and 4 units
        // away give 9 and 16, so the 3-unit one is kept.
        float distance = Mathf.Infinity;
        Vector3 position = transform.position;
        foreach (GameObject go in gos)
        {
            Vector3 diff = go.transform.position - position;
            float curDistance = diff.sqrMagnitude;
            if (curDistance < distance)
            {
                closest = go;
                distance = curDistance;
            }
        }
    }

    void LookAtTarget()
    {
        if (closest != null)
        {
            Vector3 toEnemy = closest.transform.position - transform.position;
            // Flattening to the horizontal plane keeps the drone turning only about the vertical
            // axis; a zero vector, with the target straight above or below, is swapped for the
            // current forward because LookRotation needs a non-zero direction.
            toEnemy.y = 0f;
            if (toEnemy == Vector3.zero)
            {
                toEnemy = transform.forward;
            }

            float angleToEnemy = Vector3.Angle(transform.forward, toEnemy);

            if (angleToEnemy < 360f)
            {
                Quaternion rot = Quaternion.LookRotation(toEnemy);

                // Slerp by deltaTime times 5 turns part of the remaining angle each frame, easing
                // toward the target instead of snapping.
                transform.rotation = Quaternion.Slerp(transform.rotation, rot, Time.deltaTime * 5f);
            }
        }
        else
        {
            Vector3 toHome = player.transform.position - transform.position;
            toHome.y = 0f;
            if (toHome == Vector3.zero)
            {
                toHome = transform.forward;
            }

            float angleToHome = Vector3.Angle(transform.forward, toHome);

            if (angleToHome < 360f)
            {
                Quaternion rot = Quaternion.LookRotation(toHome);

                transform.rotation = Quaternion.Slerp(transform.rotation, rot, Time.deltaTime * 5f);
            }
        }
    }

    void FollowTarget()
    {
        if (closest != null)
        {
            Vector3 targetOb = closest.transform.position;
            Vector3 myPosition = myTransform.transform.position;

            // Normalizing makes each push exactly speed in size whatever the distance, so the
            // drone keeps accelerating until StopDrone freezes its position.
            Vector3 heading = (targetOb - myPosition).normalized;

            mRigidbody.AddForce(heading * speed);
        }
        else
        {
            Vector3 targetOb = player.transform.position;
            Vector3 myPosition = myTransform.transform.position;

            Vector3 heading = (targetOb - myPosition).normalized;

            mRigidbody.AddForce(heading * speed);
        }
    }

    void CheckEnemyDistance()
    {
        if (closest != null)
        {
            if (closest)
            {
                AIdistance = Vector3.Distance(closest.transform.position, transform.position);

                if (AIdistance <= Range)
                {
                    inRange = true;
                }
                else
                {
                    inRange = false;
                }
            }
        }
        else
        {
            if (player)
            {
                AIdistance = Vector3.Distance(player.transform.position, transform.position);

                // The same Range applies to the player fallback, so with no enemies the drone
                // parks within Range of the player.
                if (AIdistance <= Range)
                {
                    inRange = true;
                }
                else
                {
                    inRange = false;
                }
            }
        }
    }

    void StopDrone()
    {
        if (closest != null)
        {
            if (inRange)
            {
                // FreezePosition locks all three axes so AddForce no longer moves the drone while
                // it fires; out of range only Y stays locked, holding its height while it travels.
                mRigidbody.constraints = RigidbodyConstraints.FreezePosition;
                Shoot();
                droneInfo.text = "Target";
            }
            else if (!inRange)
            {
                mRigidbody.constraints = RigidbodyConstraints.FreezePositionY;
                droneInfo.text = "Searching";
            }
        }
        else if (closest == null)
        {
            // With no enemy, being in range of the player only holds the drone still; Shoot is
            // reached only when an enemy is in range.
            if (inRange)
            {
                mRigidbody.constraints = RigidbodyConstraints.FreezePosition;
                droneInfo.text = "Searching";
            }
            else if (!inRange)
            {
                mRigidbody.constraints = RigidbodyConstraints.FreezePositionY;
                droneInfo.text = "Searching";
            }
        }
    }

    void Shoot()
    {
        // nextFire spaces shots at least fireRate seconds apart, so 0.25 allows at most four shots
        // per second; a dead battery blocks firing but not movement.
        if (Time.time > nextFire)
        {
            if (batteryDead == false)
            {
                timer = 0;

                GameObject bullet = Instantiate(bulletPrefab, bulletSpawn.position, bulletSpawn.rotation);

                nextFire = Time.time + fireRate;

                bullet.GetComponent<Rigidbody>().AddForce(bullet.transform.forward * bulletSpeed);

                // Each bullet is removed after bulletTime seconds whether or not it hits anything.
                Destroy(bullet, bulletTime);

                audioSource.clip = shootClip;
                audioSource.Play();
            }
        }
    }

    void UpdateBatteryLife()
    {
        // time only grows here and is never reset, so once batteryDead is set it stays set; the
        // slider shows elapsed seconds, filling toward batteryLife.
        time += Time.deltaTime * 1;

        if(time >= batteryLife)
        {
            batteryDead = true;
            droneInfo.text = "No Battery";
        }

        batteryLifeSlider.value = time;
    }
} //end of class
