/*
 * Lets the player use the gadget chosen in GameData with the K key. A tear gas mine or C4 bomb
 * spends one from GameData's count, and the drone needs droneOut. Each plays a plant animation for
 * plantTime, then spawns its prefab, plays a sound and shows a short notice. Update runs
 * UpdateInfo, then starts PlantExplosiveGadget, then sends plantExplosive to the Animator.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using ControlFreak2;

public class ThrowExplosives : MonoBehaviour
{
	private AudioSource mAudioSource;
	public AudioClip plantClip;
	[Header("Add On Gadgets")]
	public string activeGadget;
    public string gadget1Name;
    public string gadget2Name;
    public string gadget3Name;
    public GameObject seekerMine;
    public GameObject remoteBomb;
    public GameObject drone;
	public Text inGameText;
    [Header("Use Gadgets Properties")]
    private Animator anim;
    public bool plantExplosive;
    public float plantTime;
    public Transform explosiveSpawn;
    public Transform droneSpawn;
    /// <summary>
    /// Allows one drone until the next level load sets it back to true.
    /// </summary>
    private bool droneOut = true;

    void Start()
    {
        anim = GetComponent<Animator>();
		mAudioSource = GetComponent<AudioSource> ();
    }
    void Update()
    {
		// The notices read the counts before a plant lowers them.
		UpdateInfo ();
        // A new coroutine starts every frame; without a K press it ends at once, and with one it
        // runs on past the plant delay.
        StartCoroutine(PlantExplosiveGadget());
        UpdateAnimator();
		// Read after the plant check, so a gadget change takes effect on the next frame.
		activeGadget = GameData.instance.gadgetType;
        
    }
    IEnumerator PlantExplosiveGadget()
    {
        if (activeGadget == gadget1Name)
        {
			// The count is lowered before the wait, so a press during that delay cannot start more
			// plants than there are mines.
			if(CF2Input.GetKeyDown (KeyCode.K) && GameData.instance.seekerMines >= 1){
	            GameData.instance.seekerMines--;
	            plantExplosive = true;
	            yield return new WaitForSeconds(plantTime);
	            Instantiate(seekerMine, explosiveSpawn.position, explosiveSpawn.rotation);
	            
	            plantExplosive = false;
				mAudioSource.clip = plantClip;
				mAudioSource.Play ();
				inGameText.text = "[ Tear Gas Out ]";
				StartCoroutine (InGameInfo());
			}
            }
    
        else if (activeGadget == gadget2Name)
        {
			if(CF2Input.GetKeyDown (KeyCode.K) && GameData.instance.remoteBombs >= 1) {
	            GameData.instance.remoteBombs--;
	            plantExplosive = true;
					
	            yield return new WaitForSeconds(plantTime);
	            Instantiate(remoteBomb, explosiveSpawn.position, explosiveSpawn.rotation);
	            plantExplosive = false;
				mAudioSource.clip = plantClip;
				mAudioSource.Play ();
				inGameText.text = "[ C4 BOMB PLANTED ]";
				StartCoroutine (InGameInfo());
			}
        }
        else if (activeGadget == gadget3Name)
        {

			// droneOut is cleared before the wait, so further presses during or after the plant
			// spawn no second drone in this level.
			if(CF2Input.GetKeyDown (KeyCode.K) && droneOut == true){
				droneOut = false;
	            plantExplosive = true;
					
	            yield return new WaitForSeconds(plantTime);
	            Instantiate(drone, droneSpawn.position, droneSpawn.rotation);
	            plantExplosive = false;
				mAudioSource.clip = plantClip;
				mAudioSource.Play ();
				inGameText.text = "[ DRONE OUT ]";
				StartCoroutine (InGameInfo());
			}
        }



    }

    private void UpdateAnimator()
    {
        anim.SetBool("Plant", plantExplosive);
    }

	/// <summary>
	/// Each call blanks the notice 1.5 seconds later, whatever text it shows by then.
	/// </summary>
	IEnumerator InGameInfo(){
		yield return new WaitForSeconds (1.5f);
		inGameText.text = string.Empty;
	}

	void UpdateInfo(){
		if(CF2Input.GetKeyDown (KeyCode.K)) {
			// Only an empty gadget type or a used-up count gets a notice here; a successful plant
			// sets its own text.
			if (GameData.instance.gadgetType == "SeekerMine" && GameData.instance.seekerMines <= 0) {
				inGameText.text = "[ NO Tear Gas ]";
				StartCoroutine (InGameInfo());
			} else if (GameData.instance.gadgetType == "RemoteBomb" && GameData.instance.remoteBombs <= 0) {
				inGameText.text = "[ NO C4 Bombs]";
				StartCoroutine (InGameInfo());
			} else if (GameData.instance.gadgetType == string.Empty) {
				inGameText.text = "[ NO GADGET ADDED ]";
				StartCoroutine (InGameInfo());
			}
		} 
	
	}
	void OnLevelWasLoaded(){
		droneOut = true;
	}
}
