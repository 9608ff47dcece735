/*
 * A MonoBehaviour whose Start and Update callbacks are empty, doing nothing.
 */
using UnityEngine;

public class PickUpEffect : MonoBehaviour {

	
	void Start ()
    {
	
	}
	
	void Update () {
	
	}
}
