using UnityEngine;

/// <summary>
/// Expects a LevelLoader on the same GameObject; loads level index 1 once the scene starts.
/// </summary>
public class StartLoading : MonoBehaviour {

    LevelLoader levelLoader;
	// Use this for initialization
	void Start ()
    {
        levelLoader = GetComponent<LevelLoader>();
        levelLoader.LoadLevel(1);
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
