/*
 * Drives a touch-controlled car by moving its transform directly from a scalar speed, burning a
 * static fuel value, and turning from either an on-screen steering wheel or device tilt. Update
 * runs in a fixed order: fuel light, then movement and fuel burn at last frame's speed, needles
 * and engine sound, crash stop, and lazy lookups by name. After that, throttle and brake change
 * speed, and once a short start delay has passed it handles steering, drift bonus and gear
 * switching. It reads DALMEMEXCameraController.isInternalCam and MissionSystem flags and writes
 * PlayerTriggerControl's bonus flags.
 */
using UnityEngine;

public class DALMEMEXCarController : MonoBehaviour {

	public float maxSpeed = 0;
	public float accelerationFactor = 0;
	public float brakeFactor = 0;
	public float rotateFactor = 0;
	public float frictionFactor = 0;
	public float soundRPM=0;
	/// <summary>
	/// Scalar speed; the direction of travel comes from isRear, not from the sign of this value.
	/// </summary>
	public float speed=0;
	private float currentSpeed = 0;

	public Press throttleButton;
	public Press brakeButton;
	public Press gearUpButton;
	public Press gearDownButton;
	public SteeringWheelController steeringWheel;
	
	GameObject gearUp;
	GameObject gearDown;

	/// <summary>
	/// Static, so all instances share it, and Start does not reset it. It burns at speed/25 per
	/// second: at speed 25 that is 1 unit per second, so 50 units last 50 s.
	/// </summary>
	public static float fuel = 50;
	/// <summary>
	/// Start sets it true. While it is false, Update zeroes speed and ignores the throttle.
	/// </summary>
	public static bool canThrottle;
	public bool keyboardControl;
	public AudioClip driftSound;
	public AudioClip brakeSound;
	public AudioClip engineOnSound;
	public AudioClip engineOffSound;
	private bool driftSoundOnce;
	private bool isAccelerating = false;
	private GameObject soundObject;
	private GameObject engineSoundObject;
	private GameObject brakeSoundObject;
	private GameObject carBody;
	private bool isRear = false;
	public Camera rearCam;

	private bool engineOnSoundPlayOnce=false;
	private bool engineOffSoundPlayOnce=false;
	private bool brakeSoundPlayOnce=false;
	
	private float driftTimer;
	
	public UISprite speedIndicator;
	public UISprite fuelIndicator;

	/// <summary>
	/// Seconds after Start during which steering, drift and gear handling are skipped.
	/// </summary>
	private float levelStartTimer;

	private GameObject fuelLight;

	// Use this for initialization
	void Start () {
		levelStartTimer = 0.6f;
		canThrottle = true;
		driftTimer = 0.5f;
		carBody = GameObject.Find ("Body");
		speedIndicator = GameObject.Find ("sprtSpeedIndicatorAnchor").GetComponent<UISprite> ();
		fuelIndicator= GameObject.Find ("sprtFuelIndicatorAnchor").GetComponent<UISprite> ();
		soundObject = GameObject.Find("soundObject");
		brakeSoundObject = GameObject.Find ("brakeSoundObject");
		engineSoundObject = GameObject.Find ("engineSoundObject");
		gearUp = null;
		gearDown = null;
		speed = 0;
		fuelLight = GameObject.Find ("FuelLight");
		soundObject.audio.clip = driftSound;
		brakeSoundPlayOnce = false;

	}
	
	// Update is called once per frame
	void Update () {

		// Low-fuel warning at 10 or less.
		if(fuel<=10){
			fuelLight.SetActive(true);
		}else{
			fuelLight.SetActive(false);
		}
		// Moves by the speed left at the end of last frame, before this frame's input changes it.
		// With no fuel the car neither moves nor burns fuel.
		if(fuel>0){
		if(!isRear){
			transform.Translate(Vector3.forward*Time.deltaTime*speed);
			fuel -= Time.deltaTime*(speed/25);
		}else{
			transform.Translate(Vector3.back*Time.deltaTime*speed);
			fuel -=  Time.deltaTime*(speed/25);
		}
		}else{
			print("outoffuel");
		}

		// Needle angles: speed 20 turns the speed needle to -80°. The fuel needle sweeps 0° to
		// -50° over fuel 0 to 100, so fuel 50 gives -25°.
		speedIndicator.transform.localEulerAngles = new Vector3 (0, 0, -speed * 4);

		fuelIndicator.transform.localEulerAngles = new Vector3 (0, 0, -50 * (fuel / 100));

		// Pitch rises linearly from soundRPM at rest to soundRPM + 0.5 at maxSpeed.
		engineSoundObject.audio.pitch = speed/maxSpeed*0.5f+soundRPM;

		// The two flags alternate, so each clip restarts only when the car changes between
		// accelerating and not, rather than every frame.
		if(isAccelerating){
			engineSoundObject.audio.clip = engineOnSound;
			if(!engineOnSoundPlayOnce){
				engineSoundObject.audio.Play();
				engineOffSoundPlayOnce=false;
								engineOnSoundPlayOnce=true;

			}
		}else{
			engineSoundObject.audio.clip = engineOffSound;
			if(!engineOffSoundPlayOnce){
				engineSoundObject.audio.Play();
				engineOnSoundPlayOnce=false;
				engineOffSoundPlayOnce=true;

			}
		}

		// A crash or lock zeroes speed at this point in the frame and silences the drift sound.
		if(MissionSystem.isCrashed||!canThrottle){
			speed =0;
			soundObject.audio.Stop();
		
		}
		
		if(gearUp == null)
		{
			gearUp = GameObject.Find("GearUp");
		}
		// GameObject.Find returns only active objects, so the gear-down button is found first and
		// hidden straight after; the field keeps the reference while the object is inactive.
		if(gearDown == null)
		{
			gearDown = GameObject.Find("GearDown");
			gearDown.SetActive(false);
		}
		if(brakeButton == null){
			brakeButton = GameObject.Find("Brake Pad").GetComponent<Press>();
		}
		if(throttleButton == null){
			throttleButton = GameObject.Find ("Gas Pad").GetComponent<Press>();
		}
		if(steeringWheel == null){
			steeringWheel = GameObject.Find("SteeringWheel").GetComponent<SteeringWheelController>();
		}
		if(gearUpButton == null)
		{
			gearUpButton = gearUp.GetComponent<Press>();
		}
		if(gearDownButton == null)
		{
			gearDownButton = gearDown.GetComponent<Press>();
		}

	// Throttle raises speed by accelerationFactor per second up to maxSpeed. On release, friction
	// lowers it, and once it reaches zero or below it is clamped to 0 on the next frame.
	if(throttleButton!=null){
		if(throttleButton.isPress){
			if(canThrottle){
				isAccelerating = true;
				if(speed<maxSpeed){
					speed += Time.deltaTime * accelerationFactor;
				}else{
					speed = maxSpeed;
				}
			}
		}else{
			isAccelerating = false;
			if(speed>0){
				speed -= Time.deltaTime * frictionFactor;
			}else{
				speed = 0;
			}
		}
	}
		if(brakeButton!=null){
			// Braking cancels the accelerating engine sound and lowers speed by brakeFactor per
			// second. It plays the brake sound once per press when speed is 8 or more, and stops
			// the main camera's audio once the car is at rest.
			if(brakeButton.isPress){
				isAccelerating =false;


				if(speed>0){
					if(speed>=8f && !brakeSoundPlayOnce){
						brakeSoundObject.audio.Play();
						brakeSoundPlayOnce = true;
					}
					speed -= Time.deltaTime * brakeFactor;
				}else{
					speed = 0;
					Camera.main.audio.Stop();
				}
			}else{
				// Releasing the brake stops the brake sound and rearms it for the next press.
				if(brakeSoundPlayOnce){
					brakeSoundObject.audio.Stop();
					brakeSoundPlayOnce=false;
				}
			}
		}
	
		if(levelStartTimer>0){
			levelStartTimer -=Time.deltaTime;
		}else{
			if(fuel>0){
				// Above speed 5, yaw per second is ratio*(10/speed+5)*rotateFactor, which eases
				// toward 5*ratio*rotateFactor as speed rises: speed 10 gives 6, speed 20 gives
				// 5.5. Here ratio is the wheel angle over maximumAngle. In tilt mode (control not
				// 0) it uses acceleration x with 10/(speed+1) instead.
				if(speed>5){
				if(!isRear){
						if(PlayerPrefs.GetInt("control")==0){
							if(speed > 0.05f){
						transform.localEulerAngles = transform.localEulerAngles + new Vector3(0, Time.deltaTime*(steeringWheel.GetAngle ()/steeringWheel.maximumAngle)*(10 / speed +5)*rotateFactor, 0);
						}
							// Visual lean of up to 5° on the Body object, applied only in outside
							// views and not for ambulances.
							if(!DALMEMEXCameraController.isInternalCam && !MissionSystem.isAmbulance){
				  				carBody.transform.localEulerAngles = new Vector3 (0,  (steeringWheel.GetAngle()/steeringWheel.maximumAngle) *5, 0);
							}
						}else{
							if(speed>0.25f){
							transform.localEulerAngles = transform.localEulerAngles + new Vector3(0, Time.deltaTime*(Input.acceleration.x)*(10 / (speed+1) +5)*rotateFactor, 0);
							}
						}
				}else{
						if(PlayerPrefs.GetInt("control")==0){
							if(speed > 0.05f){
							transform.localEulerAngles = transform.localEulerAngles + new Vector3(0, -Time.deltaTime*(steeringWheel.GetAngle ()/steeringWheel.maximumAngle)*(10 / speed +5)*rotateFactor, 0);
							}
						}else{
							if(speed>0.25f){
							transform.localEulerAngles = transform.localEulerAngles + new Vector3(0, Time.deltaTime*(-Input.acceleration.x)*(10 / (speed+1) +5)*rotateFactor, 0);
							}
						}
				}

				// Drift applies above speed 10 with the wheel ratio beyond ±0.65. Every 0.5 s of
				// sustained hard steering sets the bonus flags once and rearms the timer. The
				// drift sound starts once on entry and stops when either condition ends. The check
				// reads the wheel angle whatever the control setting.
				if(speed>10){
						if(steeringWheel.GetAngle ()/steeringWheel.maximumAngle>0.65f || steeringWheel.GetAngle ()/steeringWheel.maximumAngle<-0.65f){
							driftTimer -=Time.deltaTime;
							if(driftTimer<=0){
								PlayerTriggerControl.isBonus = true;
								PlayerTriggerControl.isBonusOnce = false;
								driftTimer = 0.5f;
							}
							if(!driftSoundOnce){
								soundObject.audio.clip = driftSound;
									soundObject.audio.Play();
								driftSoundOnce = true;
							}
						}else{
							driftTimer = 0.5f;
							driftSoundOnce = false;
							soundObject.audio.Stop();
						}
					}else{
						driftTimer = 0.5f;
						driftSoundOnce = false;
						soundObject.audio.Stop();
					}
			}else{
				// At speed 5 or less, wheel-driven yaw is speed*ratio*rotateFactor per second, so
				// the car cannot turn in place; tilt control keeps the eased formula. The body
				// lean here is up to 4° and only above speed 1.
				if(speed>1){
					if(!DALMEMEXCameraController.isInternalCam && !MissionSystem.isAmbulance){
				carBody.transform.localEulerAngles = new Vector3 (0, (steeringWheel.GetAngle()/steeringWheel.maximumAngle) * 4, 0);
					}
				}
				driftTimer = 0.5f;
				if(!isRear){
					if(PlayerPrefs.GetInt("control")==0){
				transform.localEulerAngles = transform.localEulerAngles + new Vector3(0, Time.deltaTime*(speed)*(steeringWheel.GetAngle ()/steeringWheel.maximumAngle)*rotateFactor, 0);
					}else{
						if(speed>0.25f){
							transform.localEulerAngles = transform.localEulerAngles + new Vector3(0, Time.deltaTime*(Input.acceleration.x)*(10 / (speed+1) +5)*rotateFactor, 0);
						}
					}
				}else{
					if(PlayerPrefs.GetInt("control")==0){
				transform.localEulerAngles = transform.localEulerAngles + new Vector3(0, Time.deltaTime*(speed)*(-steeringWheel.GetAngle ()/steeringWheel.maximumAngle)*rotateFactor, 0);
					}else{
						if(speed>0.25f){
							transform.localEulerAngles = transform.localEulerAngles + new Vector3(0, Time.deltaTime*(-Input.acceleration.x)*(10 / (speed+1) +5)*rotateFactor, 0);
						}
					}
				}
			}
		}
			// A gear press is consumed by clearing isPress, so one tap flips direction once.
			// Gear-up selects reverse and enables the rear camera; gear-down returns to forward
			// and disables it.
			if(gearUpButton!=null&&gearUpButton.isPress)
			{
				isRear = true;
				gearUp.SetActive(false);
				gearDown.SetActive(true);
				gearUpButton.isPress = false;
				rearCam.enabled = true;
			}
		
			if(gearDownButton!=null&&gearDownButton.isPress)
			{
				isRear = false;
				gearUp.SetActive(true);
				gearDown.SetActive(false);
				gearDownButton.isPress = false;
				rearCam.enabled = false;
			}
			
		// Gear buttons show only below speed 1, so direction can change only near a stop.
		if(speed<1){
			if(!isRear){
			gearUp.SetActive(true);
			}else{
				gearDown.SetActive(true);
			}
		}else{
			gearUp.SetActive(false);
			gearDown.SetActive(false);
		}
		}
	}
}
