using UnityEngine;
using UnityStandardAssets.CrossPlatformInput;
using ControlFreak2;

/// <summary>
/// Turns stick input into a camera-relative move vector and an aim point, and hands both to
/// TPSCharacter once per physics step.
/// </summary>
public class TPSUserControl :MonoBehaviour
{
    private TPSCharacter m_Character;                           // A reference to the ThirdPersonCharacter on the object
    public Transform m_Cam;                                     // A reference to the main camera in the scenes transform
	private Vector3 m_CamForward;                               // The current forward direction of the camera
	private Vector3 m_Move;												// The world-relative desired move direction, calculated from the camForward and user input.
	private bool m_Jump;												// Whether a jump was requested since the last physics step

	public bool aim;
	public float aimingWeight;
	public bool lookInCameraDirection;
	public Vector3 lookPos;

	public float deadzone = 0.25f;

	private Animator anim;

	public Vector3 normalState;
	public Vector3 aimingState;
	public float aimSpeed;

	public Quaternion desireRotation;

	public Transform player_turret;


	void Start()
	{
		m_Character = GetComponent<TPSCharacter>();
		anim = GetComponent<Animator> ();
	}


	/// <summary>
	/// The camera is looked up again every frame, so a scene that swaps its main camera is picked
	/// up straight away.
	/// </summary>
	private void Update()
	{
		if (Camera.main != null)
		{
			m_Cam = Camera.main.transform;
		}
		else
		{
			Debug.LogWarning(
				"Warning: no main camera found. Third person character needs a Camera tagged \"MainCamera\", for camera-relative controls.", gameObject);
		}

		// read inputs
		if (!m_Jump)
		{
			// The jump is latched here and only cleared in FixedUpdate, so a press that lands
			// between physics steps is not lost.
			m_Jump = CrossPlatformInputManager.GetButtonDown ("Jump");
		}


		//aim
		if (aim == true) {
			Vector2 target = new Vector2 (CF2Input.GetAxis ("Horizontal2"), CF2Input.GetAxis ("Vertical2"));
			// Right-stick readings shorter than the deadzone are dropped, so a resting stick
			// neither turns the turret nor moves the aim blend.
			if (target.magnitude < deadzone) {
				target = Vector2.zero;
			} else 
			{
				
				Vector3 aimDirection = new Vector3 (target.x, transform.rotation.eulerAngles.z, target.y);
				desireRotation = Quaternion.LookRotation (aimDirection);

				player_turret.rotation = desireRotation;
				anim.SetFloat ("AimHorizontal", target.x); 
				anim.SetFloat ("AimVertical", target.y); 

			}
		}
	}

	void LateUpdate()
	{
	}
	// Fixed update is called in sync with physics
	private void FixedUpdate()
    {
		//aim, joystick
		float h = CF2Input.GetAxis("Horizontal");
		float v = CF2Input.GetAxis("Vertical");
		bool crouch = Input.GetKey(KeyCode.C);

		if (aim == false) {
			// calculate move direction to pass to character
			if (m_Cam != null) {
				// calculate camera relative direction to move:
				m_CamForward = Vector3.Scale (m_Cam.forward, new Vector3 (1, 0, 1)).normalized;
				// Forward is flattened onto the ground plane first, so a tilted camera does not
				// slow walking or push the character up or down.
				m_Move = v * m_CamForward + h * m_Cam.right;
			} else {
				// we use world-relative directions in the case of no main camera
				m_Move = v * Vector3.forward + h * Vector3.right;
			}
	
		}
		else {
			// While aiming, all movement comes from the animator's Forward and Turn floats, and
			// the move vector stays zero.
			m_Move = Vector3.zero;	//Fix Slide!
			Vector3 lookPos = this.lookPos - transform.position;
			// Zeroing y keeps the turn to yaw only, so the body never leans toward a high or low
			// target.
			lookPos.y = 0;
			transform.rotation = Quaternion.Slerp (transform.rotation, Quaternion.LookRotation (lookPos), 20 * Time.deltaTime);

			// keep in place
			anim.SetFloat ("Forward", v);
			anim.SetFloat ("Turn", h);
		}

		//aim, aim target
		if (lookInCameraDirection && m_Cam != null) {
			// The point is set 100 units out along the view, far enough that aiming at it runs
			// nearly parallel to the camera ray.
			lookPos = transform.position + m_Cam.forward * 100;
		} else {
				
			lookPos = transform.position + transform.forward * 100;
		}

		//move, crouch, jump, aim, lookpos
		m_Character.Move(m_Move, crouch, m_Jump, aim, lookPos);
		// Cleared only after Move has read it, so each press gives exactly one jump.
		m_Jump = false;
    }
}
