/*
 * Drives a wheeled car from on-screen pedal and gear-lever objects. It reads mouse clicks in the
 * desktop editors and touches everywhere else, and turns them into motor, brake and steer values
 * for four WheelColliders. Start finds the pedal, lever and camera objects by name and sets up a
 * looping idle sound, and isGameStarted must then be called with true before Update does anything.
 * Each active Update raycasts from the camera named hcamera to find the control under the pointer,
 * latches apply_gas or apply_brakes, turns them into power and brake, applies these to the
 * colliders and spins the wheel meshes to match.
 */
using UnityEngine;

public class CarController : MonoBehaviour
{
	public Transform[] frontwheels;
	public Transform[] rearwheels;
	/// <summary>
	/// Wheel objects that carry the WheelColliders, read through GetCollider. Indexes 0 and 1 are
	/// steered and indexes 2 and 3 always receive motor torque, so the array needs at least four
	/// entries.
	/// </summary>
	public Transform[] wheels;
	/// <summary>
	/// Transforms turned about Y to the steer angle of collider 0 and collider 1.
	/// </summary>
	public Transform[] frdisks;
	/// <summary>
	/// Wheel meshes spun each frame from the matching collider's rpm; this needs four entries.
	/// </summary>
	public Transform[] tyre;
	public Transform[] handle;
	GameObject car;
	public Vector3 Center_of_Mass;
	/// <summary>
	/// Centre of mass used only while braking; Center_of_Mass is restored at the start of every
	/// active frame.
	/// </summary>
	public Vector3 Center_of_Mass_Break;
	/// <summary>
	/// power and brake are reset to zero in each active Update and rebuilt from the apply flags.
	/// steer is only read here, and only when the steering preference is 0.
	/// </summary>
	public float power;
	public float brake;
	public float steer;
	/// <summary>
	/// Flipped by each press on the gear lever; it sets the sign of power.
	/// </summary>
	public bool isForwardGear;
	int keypressed;
	/// <summary>
	/// Start overwrites the inspector value with 65.
	/// </summary>
	public float enginePower = 30.0f;
	public float maxSteer = 30.0f;
	public float divider = 30.0f;
	public GameObject gas;
	public GameObject breakpad;
	public GameObject gear;
	public GameObject gear_base;
	private Camera hcamera;
	private bool front;
	private bool back;
	/// <summary>
	/// Latched pedal states that persist across frames until a release or the opposite pedal clears
	/// them; when both are set, gas wins.
	/// </summary>
	private bool apply_gas = false;
	private bool apply_brakes = false;
	private bool isPaused = false;
	private bool animat;
	private CarController carscript;
	private Vector3 v3StartRot;
	private Vector2 v2Axis;
	private float fStartAngle;
	private bool flag = false;
	private Vector2 lastMousePosition = new Vector2(0.0f, 0.0f);
	public float totalRotation = 0.0f;
	private bool reachedMaxRotation = false;
	private bool isMouseUp = false;
	private string gearstring = "Forward";
	private bool isCollisionEnable=true;
	private string previousCollider=string.Empty;
	/// <summary>
	/// Application.platform stored as an int and compared with RuntimePlatform casts to choose
	/// mouse or touch input.
	/// </summary>
	private int platform;
	private RaycastHit hitt;
	//Light
	public int i = 0;
	public GameObject lights;
	public GameObject light1;
	public GameObject light2;
	RaycastHit hit;
	RaycastHit hit2;
	Ray ray;
	private bool isGameOver;
	WheelHit whit;
	public bool isFourWheelDrive;  
	private bool isGameStart = false;
	public AudioClip sound_carIdle ;
	public AudioSource carIdle_audio ;
	public AudioClip crashsound;
	/// <summary>
	/// Time.timeSinceLevelLoad reference; collision is re-enabled once more than 0.5 seconds have
	/// passed since it.
	/// </summary>
	private float timeToCollide;
	private Texture2D handleTexture;

	public GameObject tank;
	/// <summary>
	/// Set in a frame when any touch ray hits the Gas object; it drives the engine pitch ramp.
	/// </summary>
	bool touchDown ;
	void Start ()
	{
		timeToCollide=Time.timeSinceLevelLoad;
		isCollisionEnable=true;

		rigidbody.centerOfMass = Center_of_Mass;
		isForwardGear = true;
		apply_gas = false;
		apply_brakes = false;
		platform = (int)Application.platform;
		carscript = (CarController)transform.GetComponent ("CarController");
		flag = false;
		isGameStart = false;

		// The scene must contain objects with exactly these names, because isGameStarted and
		// Update use them without null checks.
		gas = GameObject.Find ("Gas");
		breakpad = GameObject.Find ("Break");
		gear = GameObject.Find ("Gearlevel");
		gear_base = GameObject.Find ("Gear_Base");
		breakpad.transform.localScale = new Vector3 (7.5f, 7.5f, 7.0f);
		gas.transform.localScale = new Vector3 (4, 4, 4);
		// Picks the camera named hcamera, and if several share that name the last one wins. If
		// none does, Update fails on its first ray.
		for(int i=0;i<Camera.allCameras.Length;i++)
		{	
			if(Camera.allCameras[i].name=="hcamera"){
				hcamera = Camera.allCameras[i];
			}
		}
		// These tuning values replace whatever the inspector holds.
		divider = 18.0f;
		enginePower = 65.0f;
		// Only the stored value 1 turns on four-wheel drive, so with an unset key only colliders 2
		// and 3 are driven.
		isFourWheelDrive=PlayerPrefs.GetInt("fourwheeldrive")==1?true:false;
		
		sound_carIdle = Resources.Load("Sounds/Car Idle",typeof(AudioClip)) as AudioClip;
		handleTexture=Resources.Load("handle",typeof(Texture2D)) as Texture2D;
		// The idle AudioSource is created at runtime, loops, and starts two seconds after Start;
		// Update also uses its pitch as an engine-rev indicator.
		carIdle_audio = gameObject.AddComponent<AudioSource>();
		carIdle_audio.clip = sound_carIdle;
		carIdle_audio.playOnAwake = false;
		carIdle_audio.volume = 1.0f;
		carIdle_audio.loop = true;
	    carIdle_audio.PlayDelayed(2.0f);
	}
	/// <summary>
	/// Gates Update and shows or hides the four control objects together. Passing false stops input
	/// handling but leaves the colliders' last torques in place.
	/// </summary>
	public void isGameStarted(bool str)
	{
		isGameStart = str;
		gas.SetActive(str);
		breakpad.SetActive(str);
		gear.SetActive(str);
		gear_base.SetActive(str);
	}
	// Update is called once per frame
	void Update ()
	{
		// Nothing runs before isGameStarted(true), and pause or game over freezes input while the
		// colliders keep their last torques.
		if (!isPaused && !isGameOver && isGameStart) {

			ray = hcamera.ScreenPointToRay (Input.mousePosition);

			if(Input.touchCount>0)
			{
				ray = hcamera.ScreenPointToRay(Input.GetTouch(0).position);
			}

			// Restored every frame so the braking centre of mass lasts only while brake is
			// applied.
			rigidbody.centerOfMass = Center_of_Mass;
			// Pedals are drawn released here and pushed down again below only if their flag is
			// set.
			gas.transform.localRotation = Quaternion.Euler (90, 180, 0);
			breakpad.transform.localRotation = Quaternion.Euler (90, 180, 0);

				// power and brake are frame-local results; only the apply flags carry state
				// between frames.
				power = 0.0f;
				brake = 0.0f;
			int i =0;
			int touchCount = Input.touchCount;

			if(touchCount==0){
				// On phones with no finger down everything is released, so no pedal press is left
				// latched.
				if (platform == (int)RuntimePlatform.Android || platform == (int)RuntimePlatform.IPhonePlayer) {
					power = 0;
					brake = 0;
					apply_brakes = false;
					apply_gas = false;
				}
			}

			touchDown = false;
			// This mouse path runs only in the desktop editors; every other platform, desktop
			// players included, takes the touch branch.
			if((platform == (int)RuntimePlatform.OSXEditor)||(platform == (int)RuntimePlatform.WindowsEditor))
			{
				ray = hcamera.ScreenPointToRay (Input.mousePosition);
				if (Physics.Raycast (ray, out hit)) {	
					// Gas follows the held button, while Break and Gearlevel respond only in the
					// frame the button is pressed.
					if (Input.GetMouseButton (0) && hit.collider.gameObject.name == "Gas") {
						apply_gas = true;
						apply_brakes=false;
					}

					if (Input.GetMouseButtonDown(0)) {	
						if (hit.collider.gameObject.name == "Break") {
							apply_brakes = true;
							apply_gas = false;
						}
						if (hit.collider.gameObject.name == "Gearlevel") {
							if (isForwardGear) {
								hit.collider.gameObject.animation.Play ("GearDownAnimation");
							} else {
								hit.collider.gameObject.animation.Play ("GearUpAnimation");
							}

							// The animation is chosen before the flip, so from forward gear the
							// lever plays GearDownAnimation and the car goes into reverse.
							isForwardGear = !isForwardGear;
						}
					}


					// Releasing over either pedal clears both flags; releasing anywhere else
					// leaves them latched.
					if(Input.GetMouseButtonUp(0)&& Physics.Raycast (ray, out hit)) {
						if(hit.collider.gameObject.name=="Gas"||hit.collider.gameObject.name=="Break")
						{
							power = 0;
							brake = 0;
							apply_brakes = false;
							apply_gas = false;
						}

					}


				}
				// Lowers engine pitch by 0.02 per frame while it is above 1.0, and clamps a
				// negative pitch to zero.
				if(!touchDown)
				{
					if(carIdle_audio.pitch>1.0f)
						carIdle_audio.pitch-=0.02f;
					else if(carIdle_audio.pitch<0.0f)
						carIdle_audio.pitch=0.0f;
				}
				else if(touchDown)
				{
					if(carIdle_audio.pitch<=1.4f)
						carIdle_audio.pitch+=0.01f;
				}
				
			}
			else {

				// This first pass handles the press and release of each finger separately, so one
				// finger can hold Gas while another taps the lever.
				for ( i=0; i<touchCount && !isGameOver; i++)
				{
					Touch touch = Input.GetTouch(i);

					
					ray = hcamera.ScreenPointToRay(touch.position);
					if(Physics.Raycast(ray,out hit))
					{	
						if(touch.phase == TouchPhase.Began)
						{
							if(hit.collider.gameObject.name=="Gas")
							{
								apply_gas = true;
								apply_brakes=false;
							}
							if(hit.collider.gameObject.name=="Break")
							{
								apply_brakes = true;
								apply_gas = false;
								// Brake lights come on with a Break touch and go off when a touch
								// ends over either pedal.
								lights.SetActive(true);
							}
							if(hit.collider.gameObject.name=="Gearlevel")
							{
								if(isForwardGear)
								{
									hit.collider.gameObject.animation.Play("GearDownAnimation");
								}
								else
								{
									hit.collider.gameObject.animation.Play("GearUpAnimation");
								}

								isForwardGear = !isForwardGear;
							}
						}

						if(touch.phase == TouchPhase.Ended)
						{
							if(hit.collider.gameObject.name=="Gas"||hit.collider.gameObject.name=="Break")
							{
								lights.SetActive(false);
								power = 0;
								brake = 0;
								apply_brakes = false;
								apply_gas = false;
							}

						}
					}

				}

				touchDown  = false ;

				// This second pass only asks whether any finger is over Gas.
				for ( i=0; i<touchCount && !isGameOver; i++)
				{
					Touch touch = Input.GetTouch(i);
					
					ray = hcamera.ScreenPointToRay(touch.position);
					if(Physics.Raycast(ray,out hit))
					{	
						if(hit.collider.gameObject.name=="Gas"){
							touchDown = true;
							break;
						}
					}
					
				}
				// While Gas is held, pitch rises by 0.01 per frame and gas is reasserted until
				// pitch passes 1.4; starting from 1.0 this takes about 41 frames.
				if(carIdle_audio.isPlaying && touchDown)
				{
					if(carIdle_audio.pitch<=1.4f){
						carIdle_audio.pitch+=0.01f;
						apply_gas = true;
						apply_brakes=false;
					}

				}
				else if(carIdle_audio.isPlaying && !touchDown)
				{
					// With no finger on Gas, pitch falls by 0.02 per frame, and gas and power are
					// cleared only while pitch is still at or above 1.0.
					if(carIdle_audio.pitch>=1.0f){
						carIdle_audio.pitch-=0.02f;
						power=0;
						brake=0;
						apply_gas=false;
					}
				}
			}

			//Gas
			if (apply_gas) {
				gas.transform.localRotation = Quaternion.Euler(65, 180, 0);
				if (isForwardGear) {
					// enginePower scales this below; with the Start value of 65 the result is 39
					// forward or -39 in reverse.
					power = 0.6f;
				} else {
					power = -0.6f;
				}

			}
			else if (apply_brakes) {

				breakpad.transform.localRotation = Quaternion.Euler(65, 180, 0);
				rigidbody.centerOfMass =Center_of_Mass_Break;
				// Brake torque scales with the body's mass, so a mass of 1000 gives 90.
				brake = rigidbody.mass * 0.09f;
			}

				
			power = power * enginePower;

			// Preference 0 uses the steer field. Any other value steers colliders 0 and 1 by
			// accelerometer x times 20, so a tilt reading of 0.5 gives 10 degrees.
			if(PlayerPrefs.GetInt("steering")==0){
				GetCollider(0).steerAngle = steer;
				GetCollider(1).steerAngle = steer;
			}
			else{

				GetCollider(0).steerAngle = Input.acceleration.x*20.0f;
				GetCollider(1).steerAngle =  Input.acceleration.x*20.0f;
			}

			//Car Movement
			if (brake > 0.0f) {
				GetCollider(0).brakeTorque = brake;
				GetCollider(1).brakeTorque = brake;
				GetCollider (2).brakeTorque = brake;
				GetCollider (3).brakeTorque = brake;
				GetCollider (2).motorTorque = 0;
				GetCollider (3).motorTorque = 0;
			} 
			else {
				GetCollider(0).brakeTorque =0;
				GetCollider(1).brakeTorque = 0;	
				GetCollider (2).brakeTorque =0;
				GetCollider (3).brakeTorque =0;
				
				GetCollider(2).motorTorque=power;
				GetCollider(3).motorTorque=power;
				// Four-wheel drive gives colliders 0 and 1 the same torque as colliders 2 and 3.
				if(isFourWheelDrive)
				{
					GetCollider(0).motorTorque=power;
					GetCollider(1).motorTorque=power;
				}
			}

			//Rotate Wheels
			frdisks [0].localRotation = Quaternion.Euler (0, GetCollider (0).steerAngle, 0);
			frdisks [1].localRotation = Quaternion.Euler (0, GetCollider (1).steerAngle, 0);
			// rpm times 6 is degrees per second (360 per revolution over 60 seconds). At 100 rpm
			// and a 0.02 s frame, a tyre turns 12 degrees.
			tyre [0].Rotate (GetCollider (0).rpm * Time.deltaTime*6, 0, 0);
			tyre [1].Rotate (GetCollider (1).rpm * Time.deltaTime*6, 0, 0);
			tyre [2].Rotate (GetCollider (2).rpm * Time.deltaTime*6, 0, 0);
			tyre [3].Rotate (GetCollider (3).rpm * Time.deltaTime*6, 0, 0);

			//Check collision

			if((Time.timeSinceLevelLoad-timeToCollide)>0.5f && !isCollisionEnable)
			{
				// Collision handling comes back half a second after timeToCollide.
				isCollisionEnable=true;
			}
		}
	}
	public void stopAllSounds()
	{
		carIdle_audio.Stop();

	}
	/// <summary>
	/// Looks up the WheelCollider again on every call; n must be a valid index into wheels.
	/// </summary>
	WheelCollider GetCollider (int n)
	{
		return wheels [n].gameObject.GetComponent<WheelCollider> ();
	}

	/// <summary>
	/// Sets the flag and, whatever value is passed, clears pedal input. It also holds all four
	/// wheels with brake torque of mass times 0.9 and cuts drive on colliders 2 and 3, and these
	/// torques stay until an active Update overwrites them.
	/// </summary>
	void Pause(bool val)
	{
		isPaused = val;
		power = 0.0f;
		brake = 0.0f;
		apply_brakes = false;
		apply_gas = false;
		
		GetCollider(0).brakeTorque =rigidbody.mass  * 0.9f;
		GetCollider(1).brakeTorque = rigidbody.mass  * 0.9f;	
		GetCollider (2).brakeTorque = rigidbody.mass  * 0.9f;
		GetCollider (3).brakeTorque = rigidbody.mass  * 0.9f;
		GetCollider (2).motorTorque = 0;
		GetCollider (3).motorTorque = 0;
	}
	void SetGameOverWithCrash(bool val)
	{
		isGameOver=val;
	}
	/// <summary>
	/// These three helpers look only at the first touch and return false when no finger is down.
	/// </summary>
	bool isTouchDown()
	{

		if (Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Began) {               
				return true;
		}
		return false;
	}

	bool isTouchMoved()
	{
		
		if ( Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Moved) {               
			return true;
		}
		return false;
	}

	bool isTouchEnded()
	{
		
		if ( Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Ended) {               
			return true;
		}
		return false;
	}
}
