using UnityEngine;

public class ImpactDestroy : MonoBehaviour {

    AudioSource hitAudio;
    public AudioClip hitClip;

    public float destroyTime = 0f;

	// Use this for initialization
	void Start ()
	{
        hitAudio = GetComponent<AudioSource>();
        hitAudio.clip = hitClip;
        hitAudio.Play();
    }
	
	// Update is called once per frame
	public void Update ()
	{
        // This is scheduled every frame, and with the default destroyTime of 0 the object is
        // removed at the end of its first frame.
        Destroy (this.gameObject, destroyTime);
	}
}
