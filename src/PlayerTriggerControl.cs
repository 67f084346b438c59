/*
 * Turns trigger collisions on the player's object into game events and on-screen hints.
 * OnTriggerEnter reports crashes, traffic setup and level phase progress through static
 * MissionSystem flags and starts a bonus; Update awards that bonus once and hides the coin after
 * one second. OnTriggerStay sets the turn sprite and distance label from the zone's name, and
 * OnTriggerExit hides them. Start finds its scene objects by name before deactivating them, since
 * GameObject.Find cannot see inactive objects.
 */
using UnityEngine;

public class PlayerTriggerControl : MonoBehaviour {
	public AudioClip pointSound;
	public GameObject turningSpriteObject;
	public UISprite sprtTurning;
	
	public GameObject levelEnd;
	public GameObject gameOver;
	public UILabel lblTurnMeter;
	
	
	public GameObject bonusCoin;
	public static int bonusAmount;
	private float bonusTimer;
	public static bool isBonus;
	public static bool isBonusOnce;

	// Use this for initialization
	void Start () {
		bonusAmount = 0;
		bonusTimer = 1;
		bonusCoin = GameObject.Find("BonusCoin");
		bonusCoin.SetActive(false);
		
		turningSpriteObject = GameObject.Find("sprtTurning");
		sprtTurning = turningSpriteObject.GetComponent<UISprite>();
		
		levelEnd = GameObject.Find("LevelEndMenu");
		gameOver = GameObject.Find("LevelGameOverMenu");
		
		lblTurnMeter = GameObject.Find("lblTurnMeter").GetComponent<UILabel>();
		
		levelEnd.SetActive(false);
		gameOver.SetActive(false);
		
		gameObject.collider.enabled = true;
		
	}
	
	void Update () {
		
		// A reward request from MissionSystem goes down the same bonus path as a point trigger;
		// clearing the request here gives one bonus per request.
		if(MissionSystem.giveSomeMoney){
			isBonus = true;
			isBonusOnce = false;
			MissionSystem.giveSomeMoney = false;
		}
		
		if(isBonus){
			// isBonusOnce limits the award to the first frame of a bonus: it restarts the
			// one-second timer, plays the sound, adds 20 to bonusAmount and adds 70 to the saved
			// totalMoney, so 1,000 becomes 1,070.
			if(!isBonusOnce){
				bonusTimer = 1;
				Camera.main.audio.PlayOneShot(pointSound);
				bonusAmount += 20;
				bonusCoin.SetActive(true);
				int myMoney = PlayerPrefs.GetInt("totalMoney");
				PlayerPrefs.SetInt("totalMoney", myMoney+70);
				isBonusOnce = true;
			}

			// Counts down in seconds; at zero the coin is hidden and isBonus ends, so a new
			// trigger or reward must set it again.
			bonusTimer -= Time.deltaTime;
			
			if(bonusTimer <= 0){
				bonusCoin.SetActive(false);
				isBonus = false;
			}
			
		}
		
		
		
	}
	
	void OnTriggerEnter(Collider c){
		
		if(c.gameObject.tag == "ZZCar"){
			MissionSystem.isCrashed = true;
		}
		if(c.gameObject.tag == "ZZWall"){
			MissionSystem.isCrashed = true;
		}
		
		if(c.gameObject.tag == "ZZRoadClosed"){
			MissionSystem.isCrashed = true;
		}
		
		if(c.gameObject.name == "SetTrafficTrigger"){
			MissionSystem.setTraffic = true;
			// Deactivating the trigger makes the traffic setup fire only once.
			c.gameObject.SetActive(false);
		}
		
		if(c.gameObject.name == "LevelEndTrigger"){
			// This trigger stays active, so each entry advances MissionSystem's phase and clears
			// its updateOnce flag.
			MissionSystem.currentLevelPhase++;
			MissionSystem.updateOnce = false;
		}
		
		if(c.gameObject.name == "PointTrigger"){
			isBonusOnce = false;
			isBonus = true;
		}
	}
	
	/// <summary>
	/// Runs every physics step while inside a zone; direction zones choose the sprite, and turning
	/// zones also show the distance label, while straight and park zones leave the label's
	/// visibility unchanged.
	/// </summary>
	void OnTriggerStay(Collider c){
		
		
		if(c.gameObject.name == "ZZMovementRight"){
			sprtTurning.enabled = true;
			sprtTurning.spriteName = "sag-don";
			lblTurnMeter.enabled = true;
		}
		
		if(c.gameObject.name == "ZZMovementStraight"){
			sprtTurning.enabled = true;
			sprtTurning.spriteName = "duz";
		}
		
		if(c.gameObject.name == "ZZMovementLeft"){
			sprtTurning.enabled = true;
			sprtTurning.spriteName = "sol-don";
			lblTurnMeter.enabled = true;
		}
		
		if(c.gameObject.name == "ZZMovementBackLeft"){
			sprtTurning.enabled = true;
			sprtTurning.spriteName = "sol-u-cekme";
			lblTurnMeter.enabled = true;
		}
		
		if(c.gameObject.name == "ZZMovementBackRight"){
			sprtTurning.enabled = true;
			sprtTurning.spriteName = "sag-u-cekme";
			lblTurnMeter.enabled = true;
		}
		
		if(c.gameObject.name == "ZZMovementPark"){
			sprtTurning.enabled = true;
			sprtTurning.spriteName = "parking";
		}

		
		// Distance zones only change the label text, with ZZMovement0 blanking it; visibility is
		// controlled by the direction zones and OnTriggerExit.
		if(c.gameObject.name == "ZZMovement0"){
			lblTurnMeter.text = "";
		}
		else if(c.gameObject.name == "ZZMovement10"){
			lblTurnMeter.text = "10 m";
		}
		else if(c.gameObject.name == "ZZMovement20"){
			lblTurnMeter.text = "20 m";
		}
		else if(c.gameObject.name == "ZZMovement30"){
			lblTurnMeter.text = "30 m";
		}
		else if(c.gameObject.name == "ZZMovement40"){
			lblTurnMeter.text = "40 m";
		}
		else if(c.gameObject.name == "ZZMovement50"){
			lblTurnMeter.text = "50 m";
		}
		
		
	}
	
	/// <summary>
	/// Leaving any direction zone hides both the sprite and the label; leaving a distance-only zone
	/// changes nothing.
	/// </summary>
	void OnTriggerExit(Collider c){
		
		if(c.gameObject.name == "ZZMovementRight" || c.gameObject.name == "ZZMovementLeft" || c.gameObject.name == "ZZMovementBackLeft" 
		   || c.gameObject.name == "ZZMovementBackRight" || c.gameObject.name == "ZZMovementPark" || c.gameObject.name == "ZZMovementStraight"){
			sprtTurning.enabled = false;
			
			lblTurnMeter.enabled = false;
		}
	}
	

}
