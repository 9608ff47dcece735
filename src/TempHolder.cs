using UnityEngine;

public class TempHolder : MonoBehaviour {

    /// <summary>
    /// Ammo waiting to be collected, which GunShoot adds to reserve and then resets to 0.
    /// </summary>
    public int pickUpAmount;

	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{

    }
}
