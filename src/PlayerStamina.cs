/*
 * Tracks used stamina as a time that counts upward and is shown on a slider. Sprinting adds to it
 * until staminaTime ends the sprint, and it drains back toward zero only while neither sprinting
 * nor rolling.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class PlayerStamina : MonoBehaviour {

	public Slider staminaSlider;
	private CharacterMovement cMovement;
	public float staminaTime;
	public float time;
	private PlayerActions playerAction;

	// Use this for initialization
	void Start () {
		cMovement = GetComponent<CharacterMovement> ();
		playerAction = GetComponent<PlayerActions> ();
		
	}
	
	// Update is called once per frame
	void Update () {
		staminaSlider.value = time;
		UpdateStamina ();
		ReduceStamina ();
	}
	//Decrease Stamina
	void UpdateStamina(){
		if (cMovement.sprint == true) {
			time += Time.deltaTime * 1f;
			if (time >= staminaTime) {
				cMovement.sprint = false;
				time += Time.deltaTime * 0f;
			}
		}
	}
	//Increase Stamina
	void ReduceStamina(){
		// PlayerActions raises time during a roll, so recovery waits until roll is false.
		if (time > 0 && cMovement.sprint == false && playerAction.roll == false) {
			time -= Time.deltaTime * 1f;
		}
		}

	IEnumerator DelayedReduceStamina(){
		yield return new WaitForSeconds (3f);
		time -= Time.deltaTime*1f;
	}
}
