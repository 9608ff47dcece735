/*
 * Each frame casts a ray along this object's forward axis up to weaponRange and moves aimHit to
 * the hit point; on a miss aimHit keeps its last position.
 */
using UnityEngine;

public class LaserAim : MonoBehaviour {

    public float weaponRange;

    public Transform gunEnd;
    public GameObject aimHit;

    // Use this for initialization
    void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
      Vector3 fwd = transform.TransformDirection(Vector3.forward);
      RaycastHit hit;

        if(Physics.Raycast( transform.position, fwd, out hit, weaponRange))
        {
            Debug.Log("Ray Hit Something");
            aimHit.transform.position = hit.point;
        }
        else
        {
            Debug.Log("Ray Not Hitting");
        }
    }
}
