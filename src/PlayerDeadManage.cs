/*
 * Every frame finds the object tagged Player and hides both joysticks while its health is zero or
 * below, showing them again otherwise.
 */
using UnityEngine;

public class PlayerDeadManage : MonoBehaviour {

	public GameObject joyStick1;
	public GameObject joyStick2;
	public GameObject player;
	private PlayerHealth playerHealth;


	void Start () {

	}
	
	void Update () {
		player = GameObject.FindGameObjectWithTag ("Player");
		playerHealth = player.GetComponent<PlayerHealth> ();

		//DIE, DIE, DIE
		if(playerHealth.currentHealth <= 0){
			joyStick1.SetActive(false);
			joyStick2.SetActive(false);
		}else {
			joyStick1.SetActive(true);
			joyStick2.SetActive(true);
		}
	}
}
