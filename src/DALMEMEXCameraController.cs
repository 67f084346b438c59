/*
 * Moves its object onto one of three named camera anchors every frame and shows or hides the
 * dashboard HUD to match. A press on the Press button advances the view index. The press is
 * edge-detected, so a held press counts once. View 0 is the driver view: it shows the HUD and sets
 * the shared isInternalCam flag that the car controller reads. The other two views are outside
 * views that hide the HUD. Anchors and the button are looked up lazily, and no view is applied
 * until all three anchors exist.
 */
using UnityEngine;

public class DALMEMEXCameraController : MonoBehaviour {

	public UISprite panel;
	public UISprite btnLights;
	public UISprite bthHorn;
	public UISprite btnCamera;
	public UISprite sprtSpeed;
	public UISprite sprtFuel;
	public UISprite speedIndicator;
	public UISprite fuelIndicator;
	public UISprite btnFlash;
	public UISprite btnSignals;
	public UISprite btnStartEngine;
	public UISprite btnSiren;
	public UISprite sprtTelsiz;
	public UISprite panelInsideBg;

	public GameObject camDriverPosition;
	public GameObject camOutsidePosition;
	public GameObject camOutsidePosition2;
	public Press cameraButton;
	/// <summary>
	/// Current view, where 0 is the driver view and 1 and 2 are outside views; successive presses
	/// step it 0→1→2→0.
	/// </summary>
	private int camIndex=0;
	/// <summary>
	/// Latch that stops a held press from advancing camIndex more than once; it clears when the
	/// button is released.
	/// </summary>
	private bool setOnce = false;
	/// <summary>
	/// Set once the HUD state for the current view has been applied. It is cleared while the button
	/// is down, so the HUD state of the newly chosen view is applied after each switch.
	/// </summary>
	private bool activateOnce = false;
	/// <summary>
	/// Static so DALMEMEXCarController can read it. It suppresses body lean while the driver view
	/// is active.
	/// </summary>
	public static bool isInternalCam;

	void Start () {
	}

	/// <summary>
	/// LateUpdate copies the anchor pose after this frame's Update calls have moved objects.
	/// </summary>
	void LateUpdate () 
	{
		if(camDriverPosition == null){
			camDriverPosition = GameObject.Find("Fixed_Camera_Driver_View");
		}
		if(camOutsidePosition == null){
			camOutsidePosition = GameObject.Find("Fixed_Camera_Up1");
		}
		if(camOutsidePosition2 == null){
			camOutsidePosition2 = GameObject.Find("Fixed_Camera_Up2");
		}
		if(cameraButton == null){
			cameraButton = GetComponent<Press>();
		}
		if(cameraButton!=null){
			if(cameraButton.isPress){
				activateOnce = false;
				if(!setOnce){
					camIndex++;
					if(camIndex>=3){
						camIndex = 0;
					}
					setOnce =true;
				}
			}else{
				setOnce = false;
			}
		}

		if(camDriverPosition!=null&&camOutsidePosition!=null&&camOutsidePosition2!=null){
			if(camIndex==0){
				isInternalCam = true;
				gameObject.transform.position = camDriverPosition.transform.position;
				gameObject.transform.rotation = camDriverPosition.transform.rotation;
				if(!activateOnce){
					panel.enabled = true;
					sprtSpeed.enabled = true;
					sprtFuel.enabled = true;
					speedIndicator.enabled = true;
					fuelIndicator.enabled = true;
					btnFlash.enabled = true;
					btnSignals.enabled = true;
					btnStartEngine.enabled = true;
					// The siren button appears only on ambulance missions. The radio sprite also
					// needs qualityLow not equal to 1, and a missing key reads as 0, so it shows
					// by default.
					if(MissionSystem.isAmbulance){
						btnSiren.enabled = true;
						if(PlayerPrefs.GetInt("qualityLow")!=1){
							sprtTelsiz.enabled = true;
						}
					}
					// The interior background shows only when selectedCar is below 4; a missing
					// key reads as 0 and counts as below 4.
					if(PlayerPrefs.GetInt("selectedCar")<4){
						panelInsideBg.enabled = true;
					}
					activateOnce = true;
				}
			}else if(camIndex==1){
				isInternalCam = false;
				gameObject.transform.position = camOutsidePosition.transform.position;
				gameObject.transform.rotation = camOutsidePosition.transform.rotation;
				if(!activateOnce){
					panel.enabled = false;
					sprtSpeed.enabled = false;
					sprtFuel.enabled = false;
					speedIndicator.enabled = false;
					fuelIndicator.enabled = false;
					btnFlash.enabled = false;
					btnSignals.enabled = false;
					btnStartEngine.enabled = false;
					if(MissionSystem.isAmbulance){
						btnSiren.enabled = false;
						sprtTelsiz.enabled = false;
					}
					panelInsideBg.enabled = false;
					activateOnce = true;
				}
			}else if(camIndex==2){
				isInternalCam = false;
				gameObject.transform.position = camOutsidePosition2.transform.position;
				gameObject.transform.rotation = camOutsidePosition2.transform.rotation;
				if(!activateOnce){
					panel.enabled = false;
					sprtSpeed.enabled = false;
					sprtFuel.enabled = false;
					speedIndicator.enabled = false;
					fuelIndicator.enabled = false;
					btnFlash.enabled = false;
					btnSignals.enabled = false;
					btnStartEngine.enabled = false;
					if(MissionSystem.isAmbulance){
						btnSiren.enabled = false;
						sprtTelsiz.enabled = false;
					}
					panelInsideBg.enabled = false;
					activateOnce = true;
				}
			}
		}
	}
}
