/*
 * Gives the UI one public method per external link. Each method hands a fixed address to
 * Application.OpenURL, which passes it to the platform to open.
 */
using UnityEngine;

public class SupportLinks : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    public void FaceBook()
    {
        Application.OpenURL("http://www.facebook.com/torririx/");
    }

    public void Instagram()
    {
        Application.OpenURL("http://www.instagram.com/velrelin/");
    }
    public void TorririxInstagram()
    {
        Application.OpenURL("http://www.instagram.com/torririx7/");
    }

    public void Twitter()
    {
        Application.OpenURL("http://www.twitter.com/torririx/");
    }

    public void PlayStore()
    {
        Application.OpenURL("http://");
    }
}
