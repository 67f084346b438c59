/*
 * Runs one driving mission per scene. Start reads the saved level and car choice and picks the
 * dashboard sprites. Update starts the level timer, releases traffic through the static moveCars
 * flag, and switches to game over on a crash or an expired timer. Static flags such as moveCars,
 * isCrashed and updateOnce are shared with other classes, which read them between frames. While
 * the level-end menu is active, LevelEndCalculations runs every frame: it counts score, money,
 * time and total money up in stages, then saves them to PlayerPrefs and re-enables the end
 * buttons.
 */
using UnityEngine;
using System.Collections;

public class MissionSystem : MonoBehaviour
{
	public static int currentLevel;
	public static int currentLevelPhase;
	/// <summary>
	/// NewTrafficCarControl reads this each frame, and traffic cars only move while it is true.
	/// </summary>
	public static bool moveCars;
	/// <summary>
	/// Once true, Update calls GameOver every frame the level-end menu is hidden, and traffic car
	/// tires stop spinning.
	/// </summary>
	public static bool isCrashed;
	public static bool isAmbulance;
	/// <summary>
	/// Guards the one-time level setup in Update. Both setup branches set it true, and a false
	/// value while levelStarted is true makes Update open the level-end menu.
	/// </summary>
	public static bool updateOnce;
	public static bool setTraffic;
	public GameObject missionIndicator;
	public GameObject setTrafficTrigger;
	public GameObject gameoverMenu;
	public GameObject levelEndMenu;
	public GameObject levelEndTrigger;
	public UISprite sprtSpeed;
	public UISprite sprtFuel;
	public UILabel lblScore;
	public UILabel lblMoney;
	public UILabel lblTime;
	public UILabel lblTotalMoney;
	public GameObject car7;
	public float levelTime;
	public UILabel lblLevelTime;
	bool levelStarted;
	public GameObject[] level1;
	public GameObject[] deactiveAtEnd;
	public AudioClip audioCrash;
	bool audioCrashOnce;
	public UILabel lblLevelStartHelper;
	string assetString;
	public GameObject sprtHearth;
	public GameObject steeringWheel;
	public GameObject gameOverCamera;
	public UISprite panelBg;
	public UISprite speedPanel;
	public UISprite fuelPanel;
	public UISprite timeBG;
	public UISprite btnPause;
	public GameObject btnFreeMoney;
	/// <summary>
	/// Reference seconds per level, indexed by currentLevel: 13 entries with isPro, otherwise 10.
	/// Only the current level's entry is filled, with 200.
	/// </summary>
	int[] levelTimes;
	bool timeScaleOnce;
	
	void Start ()
	{
		heartObject.SetActive(false);
		
		if(PlayerPrefs.GetInt("isPro") == 1)
		{
			levelTimes = new int[13];
		}
		else
		{
			levelTimes = new int[10];
		}
		setTraffic = false;
		
		isCrashed = false;
		updateOnce = false;
		currentLevel = PlayerPrefs.GetInt("currentLevel");
		currentLevelPhase = 0;
		
		
		// A selectedCar below 4 always gets the ambulance dashboard. Cars 4 to 6 and car 12 get it
		// only on levels 1, 3 and 8, which are the levels Update marks as isAmbulance, and
		// otherwise get their own sprites. Any other value leaves the sprites as set in the scene.
		if(PlayerPrefs.GetInt("selectedCar") < 4)
		{
			if(currentLevel == 1 || currentLevel == 3 || currentLevel == 8)
			{
				speedPanel.spriteName = "HızAmbulance";
				fuelPanel.spriteName = "BenzinAmbulance";
			}
			else
			{
				speedPanel.spriteName = "HızAmbulance";
				fuelPanel.spriteName = "BenzinAmbulance";
			}
		}
		else if(PlayerPrefs.GetInt("selectedCar") >= 4 && PlayerPrefs.GetInt("selectedCar") < 7)
		{
			if(currentLevel == 1 || currentLevel == 3 || currentLevel == 8)
			{
				speedPanel.spriteName = "HızAmbulance";
				fuelPanel.spriteName = "BenzinAmbulance";
			}
			else
			{
				speedPanel.spriteName = "Hız";
				fuelPanel.spriteName = "Benzin";
			}
		}
		else if(PlayerPrefs.GetInt("selectedCar") == 12)
		{
			
			if(currentLevel == 1 || currentLevel == 3 || currentLevel == 8)
			{
				speedPanel.spriteName = "HızAmbulance";
				fuelPanel.spriteName = "BenzinAmbulance";
			}
			else
			{
				speedPanel.spriteName = "HızF";
				fuelPanel.spriteName = "BenzinF";
			}
		}
			
	
	
	}
	
	// Update is called once per frame
	void Update ()
	{
		
		// Retried every frame until an object tagged "car" is found.
		if(car7 == null)
		{
			car7 = GameObject.FindGameObjectWithTag("car");
		}
		
		// levelTime counts up from the 1 set during setup, and the label shows it rounded to whole
		// seconds. canTimer, set once the end calculations begin, stops it from advancing. A value
		// at or below zero calls GameOver.
		if(levelStarted == true)
		{
			if(levelTime > 0)
			{
				if(canTimer == false)
				{
					levelTime += Time.deltaTime;
					lblLevelTime.text = "" + levelTime.ToString("F0");
				}
			}
			else
			{
				GameOver();
				levelTime = 0;
			}
		}
		
		// GameOver runs every frame while crashed, and each call only re-applies the same state.
		// audioCrashOnce limits the crash sound to one play.
		if(isCrashed == true && levelEndMenu.activeSelf == false)
		{
			GameOver();
			if(audioCrashOnce == false)
			{
				Camera.main.audio.PlayOneShot(audioCrash);
				audioCrashOnce = true;
			}
		}
		
		if(currentLevel == 0)
		{
			// Level 0 setup happens on the first frame: the timer starts at 1, the reference time
			// is 200, the player car is turned to yaw 90, and traffic is released.
			if(currentLevelPhase == 0 && updateOnce == false)
			{
				isAmbulance = false;
				gimmeMoney = 10;
				levelTime = 1;
				levelTimes[0] = 200;
				levelStarted = true;
					car7.transform.localEulerAngles = new Vector3(0, 90, 0);
					
					moveCars = true;
					
					currentLevelPhase = 1;
					updateOnce = true;
			}
			// gimmeMoney starts at 10 and rises by 20 after each payout, so giveSomeMoney is
			// raised when levelTime reaches 10, 30, 50 and so on.
			if(levelTime >= gimmeMoney)
			{
				giveSomeMoney = true;
				gimmeMoney += 20;
			}
		}
		else if(currentLevelPhase == 1 && updateOnce == false)
		{
			// Other levels wait until currentLevelPhase is 1. isAmbulance covers levels 1, 3 and
			// 8, matching the ambulance sprites chosen in Start.
			isAmbulance = currentLevel == 1 || currentLevel == 3 || currentLevel == 8;
			levelTime = 1;
			levelTimes[currentLevel] = 200;
			levelStarted = true;
			moveCars = true;
			updateOnce = true;
		}
		
		// Both setup branches set updateOnce together with levelStarted, so this opens the end
		// menu only if updateOnce is cleared again during a started level.
		if(levelStarted == true && updateOnce == false)
		{
			levelEndMenu.SetActive(true);
			updateOnce = true;
		}
		if(levelEndMenu.activeSelf == true)
		{
			// This call repeats every frame while the menu is shown, so the counters in
			// LevelEndCalculations advance one step per frame.
			LevelEndCalculations();
		}
	}
	/// <summary>
	/// Raised by the level 0 money thresholds in Update. This class does not clear it.
	/// </summary>
	public static bool giveSomeMoney;
	
	
	public GameObject arrowHead;
	public GameObject taxiTrigger;
	int tempTime;
	int tempScore;
	int tempMoney;
	int tempTotalMoney;
	int tempScoreFinal;
	bool calculateScoreOnce;
	bool canTimer;
	public AudioClip cashRegisterSound;
	public AudioClip coinSound;
	bool cashSound1;
	bool cashSound2;
	bool cashSound3;
	
	
	/// <summary>
	/// The next levelTime threshold at which level 0 raises giveSomeMoney.
	/// </summary>
	float gimmeMoney;
	/// <summary>
	/// Activates the taxi trigger and places it at one of eight road spots. The integer
	/// Random.Range excludes its upper bound, so rnd runs from 0 to 7; case 0, for example, gives x
	/// from -100 to -67 at z = -112. Each case fixes one axis, randomizes the other, and sets that
	/// spot's yaw.
	/// </summary>
	void RandomTaxiTriggers()
	{
		taxiTrigger.SetActive(true);
		int rnd = Random.Range(0, 8);
		if(rnd == 0)
		{
			taxiTrigger.transform.position = new Vector3(Random.Range(-100, -66), 2.3f, -112);
			taxiTrigger.transform.localEulerAngles = new Vector3(0, 90, 0);
		}
		else if(rnd == 1)
		{
			taxiTrigger.transform.position = new Vector3(-60.3f, 2.3f, Random.Range(-202, -118));
			taxiTrigger.transform.localEulerAngles = new Vector3(0, 180, 0);
		}
		else if(rnd == 2)
		{
			taxiTrigger.transform.position = new Vector3(40f, 2.3f, Random.Range(-202, -118));
			taxiTrigger.transform.localEulerAngles = new Vector3(0, 180, 0);
		}
		else if(rnd == 3)
		{
			taxiTrigger.transform.position = new Vector3(60, 2.3f, Random.Range(-202, -118));
			taxiTrigger.transform.localEulerAngles = new Vector3(0, 0, 0);
		}
		else if(rnd == 4)
		{
			taxiTrigger.transform.position = new Vector3(Random.Range(-36, 34), 2.3f, -91.6f);
			taxiTrigger.transform.localEulerAngles = new Vector3(0, -90, 0);
		}
		else if(rnd == 5)
		{
			taxiTrigger.transform.position = new Vector3(Random.Range(-36, 34), 2.3f, 4);
			taxiTrigger.transform.localEulerAngles = new Vector3(0, 90, 0);
		}
		else if(rnd == 6)
		{
			taxiTrigger.transform.position = new Vector3(Random.Range(-36, 34), 2.3f, 24.6f);
			taxiTrigger.transform.localEulerAngles = new Vector3(0, -90, 0);
		}
		else if(rnd == 7)
		{
			taxiTrigger.transform.position = new Vector3(60, 2.3f, Random.Range(-87, 0));
			taxiTrigger.transform.localEulerAngles = new Vector3(0, 0, 0);
		}
		
	}
	/// <summary>
	/// GameOver and LevelEndCalculations both check and set this, so at most one ad coroutine
	/// starts per instance.
	/// </summary>
	bool displaySplashOnce;
	/// <summary>
	/// Waits one second, shows the interstitial, then requests another one.
	/// </summary>
	IEnumerator DisplayAd(){
		
		yield return new WaitForSeconds(1.0f);
		
		AdMobAndroid.displayInterstital();
		AdMobAndroid.requestInterstital("ca-app-pub-0000000000000000/0000000000");
		
	}
	/// <summary>
	/// Tallies results as a staged animation: score, then money, then remaining time, then total
	/// money. Each stage counts up once per frame and snaps to its target before the next stage
	/// starts.
	/// </summary>
	void LevelEndCalculations()
	{
		if(displaySplashOnce == false)
		{
			
			if(PlayerPrefs.GetInt("disableAds") != 1)
				StartCoroutine(DisplayAd());
			
			displaySplashOnce = true;
		}
		// Disables throttle and freezes the timer before tallying, so floor(levelTime) stays the
		// same on every frame of the tally.
		DALMEMEXCarController.canThrottle = false;
		canTimer = true;
		btnPause.enabled = false;
		if(levelStarted == true)
		{
			
			// The end buttons stay disabled until the final stage re-enables them.
			btnEndRestart.enabled = false;
			btnEndSelectMission.enabled = false;
			btnEndMainMenu.enabled = false;
			
			if(calculateScoreOnce == false)
			{
				// Example: on level 2, with levelTimes[2] = 200 and levelTime 57.6, completeTime
				// is 57 and the score is (200 + 57) * 30 + 50 = 7760.
				tempScoreFinal = CalculateScore(levelTimes[currentLevel], Mathf.FloorToInt(levelTime));
				
				calculateScoreOnce = true;
			}
			// The score rises by 100 * (level + 1) per frame (300 on level 2) until it is within
			// 350 of the final value, then snaps to it.
			if(tempScore < tempScoreFinal - 350)
			{
				
				tempScore += 100 * (currentLevel + 1);
				
			}
			else
			{
				
				tempScore = tempScoreFinal;
				if(cashSound1 == false)
				{
					Camera.main.audio.PlayOneShot(cashRegisterSound);
					cashSound1 = true;
				}
				// In the example, money is (200 + 57) * 6 = 1542. It counts up in steps of 30,
				// with a coin sound on each step.
				if(tempMoney < CalculateMoney(levelTimes[currentLevel], Mathf.FloorToInt(levelTime)) - 100)
				{
					tempMoney += 10 * (currentLevel + 1);
					Camera.main.audio.PlayOneShot(coinSound);
					
				}
				else
				{
					
					tempMoney = CalculateMoney(levelTimes[currentLevel], Mathf.FloorToInt(levelTime));
					if(cashSound2 == false)
					{
						Camera.main.audio.PlayOneShot(cashRegisterSound);
						cashSound2 = true;
					}
					// Time shows reference seconds minus completed seconds: 200 - 57 = 143 in the
					// example, counted in steps of 15. It is negative when completeTime exceeds
					// the reference time.
					if(tempTime < CalculateTime(levelTimes[currentLevel], Mathf.FloorToInt(levelTime)) - 10)
					{
						
						tempTime += 5 * (currentLevel + 1);
						
					}
					else
					{
						
						tempTime = CalculateTime(levelTimes[currentLevel], Mathf.FloorToInt(levelTime));
						
						// The target is the stored totalMoney plus this level's money, counted in
						// steps of 200 * (level + 1).
						if(tempTotalMoney < tempMoney + PlayerPrefs.GetInt("totalMoney"))
						{
							tempTotalMoney += 200 * (currentLevel + 1);
						}
						else{
							tempTotalMoney = tempMoney + PlayerPrefs.GetInt("totalMoney");
							if(cashSound3 == false)
							{
								Camera.main.audio.PlayOneShot(cashRegisterSound);
								cashSound3 = true;
							}
							// Final stage: stores the total plus PlayerTriggerControl.bonusAmount,
							// and keeps the best score under a key such as level3Score for
							// currentLevel 2. It then clears the bonus and levelStarted, so this
							// block stops on later frames and nothing is saved twice.
							PlayerPrefs.SetInt("totalMoney", tempTotalMoney + PlayerTriggerControl.bonusAmount);
							if(PlayerPrefs.GetInt("level" + (currentLevel + 1).ToString() + "Score") < tempScoreFinal)
							{
								PlayerPrefs.SetInt("level" + (currentLevel + 1).ToString() + "Score", tempScoreFinal);
							}
							btnEndRestart.enabled = true;
							btnEndSelectMission.enabled = true;
							btnEndMainMenu.enabled = true;
							PlayerTriggerControl.bonusAmount = 0;
							levelStarted = false;
						}
						
					}
				}
				
			}
		
			// The labels update only while levelStarted is true, which includes the frame on which
			// the tally finishes.
			lblTime.text = "" + tempTime.ToString();
			lblScore.text = "" + tempScore.ToString();
			lblMoney.text = "" + tempMoney.ToString();
			lblTotalMoney.text = "" + tempTotalMoney.ToString();
			
		}
	}
	
	/// <summary>
	/// Can run every frame, triggered by a crash or the timer. It disables throttle, switches to
	/// the game-over camera and menu, stops traffic through moveCars, and hides the driving HUD.
	/// </summary>
	void GameOver()
	{
		if(displaySplashOnce == false)
		{
			if(PlayerPrefs.GetInt("disableAds") != 1)
				StartCoroutine(DisplayAd());
			displaySplashOnce = true;
		}
		DALMEMEXCarController.canThrottle = false;
		gameOverCamera.SetActive(true);
		steeringWheel.SetActive(false);
		moveCars = false;
		gameoverMenu.SetActive(true);
		btnFreeMoney.SetActive(true);
		timeBG.enabled = false;
		btnPause.enabled = false;
		DeactivateSprites();
		
		
	}
	/// <summary>
	/// Expects deactiveAtEnd to hold at least five entries; any entries beyond the fifth stay
	/// active.
	/// </summary>
	void DeactivateSprites()
	{
		deactiveAtEnd[0].SetActive(false);
		deactiveAtEnd[1].SetActive(false);
		deactiveAtEnd[2].SetActive(false);
		deactiveAtEnd[3].SetActive(false);
		deactiveAtEnd[4].SetActive(false);
		steeringWheel.SetActive(false);
	}
	/// <summary>
	/// All three formulas take the reference time and the whole completed seconds. Score and money
	/// scale with currentLevel + 1, so level 0 uses multipliers of 10 and 2.
	/// </summary>
	int CalculateScore(int leveltime, int completeTime){
		return ((leveltime + completeTime) * (10 * (currentLevel + 1))) + 50;
	}
	
	int CalculateMoney(int leveltime, int completeTime){
		return ((leveltime + completeTime) * (2 * (currentLevel + 1)));
	}
	
	int CalculateTime(int leveltime, int completeTime){
		return leveltime - completeTime;
	}
	
	public GameObject heartObject;
	public UIButton btnEndRestart;
	public UIButton btnEndMainMenu;
	public UIButton btnEndSelectMission;
	
}
