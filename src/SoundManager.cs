using UnityEngine;

/// <summary>
/// Has no behaviour yet; the empty methods do nothing.
/// </summary>
public class SoundManager : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
