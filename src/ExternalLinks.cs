/*
 * A MonoBehaviour whose Start and Update callbacks are empty, doing nothing.
 */
using UnityEngine;

public class ExternalLinks : MonoBehaviour {

	void Start ()
    {
	
	}
	
	void Update ()
    {
	
	}

}
