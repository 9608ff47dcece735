/*
 * Moves a thrown gadget by physics and handles two add-on behaviours. When seekerMine is set,
 * Update rescans every object tagged Enemy for the nearest one, and touching an Enemy spawns the
 * explosion prefab and destroys the mine. FixedUpdate pushes the rigidbody toward that nearest
 * enemy, or toward the object tagged Player whenever closest is null. When remoteBomb is set, a
 * timer activates remoteBombExplosion once countDownTimer seconds have passed, and the object is
 * scheduled for destruction after lifeTime.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Grenade : MonoBehaviour
{
    private Rigidbody mRigidbody;
    public GameObject[] gos;
    public GameObject closest;
    public GameObject player;
    public GameObject explosion;

    [Header ("Add On Gadgets")]

    public bool remoteBomb;
    public bool seekerMine;

    [Header ("Seeker Mine Properties")]

    public float attractionStrength;
    public bool useSqrOfDistance;

    [Header ("RemoteBomb Properties")]

    public GameObject remoteBombExplosion;
    public GameObject bombSmoke;
    public float countDownTimer;
    public float lifeTime;
    public float time;

    public Transform myTransform;
    // Start is called before the first frame update
    void Start()
    {
        mRigidbody = GetComponent<Rigidbody>();
        player = GameObject.FindGameObjectWithTag("Player");
    }

    // Update is called once per frame
    void Update()
    {
        player = GameObject.FindGameObjectWithTag("Player");
        SeekerMine();
        RemoteBombExplode();
    }

    public void SeekerMine() {
        if(seekerMine == true)
        {
            gos = GameObject.FindGameObjectsWithTag("Enemy");
            // Reset on every scan so that a vanished target is dropped; with no enemies tagged,
            // closest stays null and FixedUpdate falls back to the player.
            closest = null;
            var distance = Mathf.Infinity;
            var position = transform.position;
            foreach (GameObject go in gos) {
                var diff = go.transform.position - position;
                // Squared distances keep the same ordering without a square root: enemies 3 and 4
                // units away give 9 and 16, so the one at 3 wins.
                var curDistance = diff.sqrMagnitude;
                if (curDistance < distance) {
                    closest = go;
                    distance = curDistance;
                }
            }
        } 
    }

    private void OnTriggerEnter(Collider other)
    {
        if(other.tag == "Enemy" && seekerMine == true)
        {
            Instantiate(explosion, this.gameObject.transform.position, this.gameObject.transform.rotation);
            Destroy(gameObject);
        }
    
    }

    void FixedUpdate()
    {
        if(closest != null)
        {
        
        Vector3 targetPos = closest.transform.position;
        Vector3 minePosition = myTransform.transform.position;
        // Normalizing makes the applied force equal to attractionStrength at any distance.
        Vector3 relativeDir = (targetPos - minePosition).normalized;
        mRigidbody.AddForce(relativeDir * attractionStrength);
        }
        
        else if(closest == null)
        {
            Vector3 targetPos = player.transform.position;
            Vector3 minePosition = myTransform.transform.position;
            Vector3 relativeDir = (targetPos - minePosition).normalized;
            mRigidbody.AddForce(relativeDir * attractionStrength);
        }
    }
   
 
    private void RemoteBombExplode()
    {
        if(remoteBomb == true)
        {
            time += Time.deltaTime * 1f;

            if(time >= countDownTimer) 
            {
                remoteBombExplosion.SetActive(true);
            }

            Destroy(this.gameObject, lifeTime);
        }
    }

    IEnumerator BombSmoke()
    {
        yield return new WaitForSeconds(2f);
        Instantiate(bombSmoke, this.gameObject.transform.position, this.gameObject.transform.rotation);
    }

}
