/*
 * Turns the R key into a timed roll flag for the Animator. Each frame R is held, a roll coroutine
 * starts and that frame's time is added to PlayerStamina.time, whose recovery waits while roll is
 * true.
 */
using UnityEngine;
using System.Collections;
using ControlFreak2;

public class PlayerActions : MonoBehaviour {

	private Animator anim;

	[Header("Actions")]
	public bool roll;
	public float rollTimer;
	[Header("Enemy InRange")]
	public bool aiInRange;
	private SphereCollider rangeCollider;
	private PlayerStamina playerStamina;

	void Start () {
		anim = GetComponent<Animator>();	
		rangeCollider = GetComponent<SphereCollider> ();
		playerStamina = GetComponent<PlayerStamina> ();
	}

	//Player Actions
	IEnumerator PlayerRoll(){
		roll = true;
		yield return new WaitForSeconds(rollTimer);
		roll = false;
	}
	//Update Animator
	public void UpdateAnimator(){
		anim.SetBool ("Roll", roll);
		
	}

	void Update () {
		
		//Roll
		if(CF2Input.GetKey(KeyCode.R)){
			StartCoroutine (PlayerRoll());
			playerStamina.time += Time.deltaTime * 1f;

			// At the stamina limit roll is cleared before this frame's animator update.
			if(playerStamina.time >= playerStamina.staminaTime){
				roll = false;
			}
		}
		UpdateAnimator ();
	}
}
