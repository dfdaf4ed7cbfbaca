/*
 * Sets up and runs one driving scene. Start reads PlayerPrefs to choose weather, environment,
 * level and vehicle, destroys the unused ones, and points the camera at the chosen vehicle. Level
 * mode enables the level's objectives and target timers, while free mode places the vehicle at a
 * spawn point. Completion and failure paths nearly stop Time.timeScale and show a panel; the
 * button handlers reset it to 1 before loading a scene.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using DG.Tweening;
using DG.Tweening.Core;
using DG.Tweening.Plugins.Options;
public class TruckGamePlay : MonoBehaviour 
{


	public static TruckGamePlay Instance;
	/// <summary>
	/// Index-parallel with Levels, as newEnvironmentLevels is with newEnvironmentLevelsInfo;
	/// ManageLevels keeps entry LevelNo of each and destroys the other level objects.
	/// </summary>
	[SerializeField] GameObject[] TLevels;
	[SerializeField] GameObject[] newEnvironmentLevels;
	/// <summary>
	/// Indexed by the SelectedVehicle preference; the other entries are destroyed and nulled at
	/// setup.
	/// </summary>
	[SerializeField] GameObject[] RickShaws;
    [SerializeField] GameObject snow;
    [SerializeField] GameObject leaves;
    [SerializeField] GameObject rain;
    [SerializeField] GameObject skyManagerNewEnvi;
	[SerializeField] GameObject skyManagerOldEnvi;


	public GameObject SelectedRickShaw;
    public LevelInfoRickShaw[] Levels;
	public LevelInfoRickShaw  SelectedLevelInfo;
    public LevelInfoRickShaw[] newEnvironmentLevelsInfo;

	public GameObject newEnvironment;
	public GameObject oldEnvironment;
	public Text CarsName;
	public bool isNewEnvi;

	public GameObject GameCompleteController;
	public GameObject GameOverController;
	public Text ObjectiveText;
	public Text MainObjectiveText;
	public GameObject PausedController;
	public GameObject OutOfFuelController;
	public GameObject TimesUpController;
	public bool isRickShawDriveModeEnabled=false;
	public GameObject BlackOut;
	public AudioListener aListener;
	public GameObject loading;
	bool isArrowControll=false;
	public GameObject ArrowIcon;
	public GameObject SteeringIcon;

	public int maxtarget;
	public int currenttarget;
	public Text TargetText;
	public int earnedCoinCount = 0;
	public Text EarnedCoinText;
	GameObject SelectedAssets;
	public GameObject targetController;
	public GameObject[] assetsIcon;
	public Material Winterskybox;
	public GameObject gameCompleteStars;
	public GameObject TimeObj;
	public GameObject GameDriveControlls;
	public GameObject cameraSelection;
	public GameObject AutoPassenger;
	public bool isCargoAuto;
	public bool isFreeMode;
	public GameObject timerControler;
	public GameObject HelpTextController;
	public GameObject ObjectTarget;
	public GameObject SummerMaterial;

	public GameObject PhotoTarget;
	public GameObject CheckPointTarget;
	public GameObject flash;
	int LevelNo;
	int lockFrom;
	/// <summary>
	/// Old-environment free mode picks an index from 0 to 9, so at least ten entries are needed.
	/// </summary>
	public GameObject[] FreePositions;
	[SerializeField] GameObject newEnviFreePosition;
	public GameObject help;
	int newStar;
    

	// Use this for initialization


	void Start () 
	{
		Debug.LogError ("Winter" + PlayerPrefs.GetInt ("Winter"));
		Debug.LogError ("storm" + PlayerPrefs.GetInt ("Storm"));
		Debug.LogError ("summer" + PlayerPrefs.GetInt ("Summer"));
        // Winter turns off both sky managers so the winter skybox set here is kept.
        if (PlayerPrefs.GetInt ("Winter") == 1) {
			skyManagerNewEnvi.SetActive (false);
			skyManagerOldEnvi.SetActive (false);
			RenderSettings.skybox = Winterskybox;
			Debug.LogError ("WinterALLset");

		} else {
			skyManagerNewEnvi.SetActive (true);
			skyManagerOldEnvi.SetActive (true);
		}

		help.SetActive (false);
		LevelNo = PlayerPrefs.GetInt ("SelectedLevel");
		if (PlayerPrefs.GetInt ("FreeMode") == 1) {

			isFreeMode = true;
		} else {
			isFreeMode = false;
		}
		// Only the chosen environment survives; the null test skips a reference that is already
		// missing.
		if (PlayerPrefs.GetInt ("isNewEnvi") == 1) {
			isNewEnvi = true;
			newEnvironment.SetActive (true);
            if (oldEnvironment)
            {
                Destroy(oldEnvironment);
            }
		} else {
			isNewEnvi = false;
			oldEnvironment.SetActive (true);
            if (newEnvironment)
            {
                Destroy(newEnvironment);
            }
		}
		earnedCoinCount = 0;
		loading.SetActive (false);

        // Vehicle 1 is the only one ManagingStars scores by target percentage.
        if (PlayerPrefs.GetInt ("SelectedVehicle") == 1) {
			isCargoAuto = true;
		} else {
			isCargoAuto = false;
		}

        isArrowControll=true;
		ArrowIcon.SetActive (false);
		SteeringIcon.SetActive (true);
		if (targetController) {
			targetController.SetActive (false);
		}
		InitValues ();
		HelpTextController.SetActive (true);
	
		// Level mode runs InitLevels first because InitRickShaw reads
		// SelectedLevelInfo.RickShawPosition, which ManageLevels sets.
		if (isFreeMode) {
			InitRickShaw ();
			InitFreeModeRickShaw ();
			timerControler.SetActive (false);
		} else {
			InitLevels ();
			InitRickShaw ();
			timerControler.SetActive (false);
		}
		// Help appears 3 seconds in; inithelp rechecks firsttimeHelp in case CameraSwitch set it
		// meanwhile.
		if (PlayerPrefs.GetInt ("firsttimeHelp") == 0)
			Invoke ("inithelp",3f);
		
		InitCameraSel ();
	}

	void inithelp()
	{

		if (PlayerPrefs.GetInt ("firsttimeHelp") == 0)
			help.SetActive (true);
	}
	void Awake()
	{
		Instance = this;
		InitJeep ();
	}

	void InitJeep(){
		ObjectTarget.SetActive (false);
		PhotoTarget.SetActive (false);
		CheckPointTarget.SetActive (false);
	}

	/// <summary>
	/// Free-mode setup: keeps the chosen vehicle and moves it to one of FreePositions 0 to 9 at
	/// random, or to newEnviFreePosition in the new environment.
	/// </summary>
	void InitFreeModeRickShaw()
	{
		for ( int i = 0 ; i < RickShaws.Length ; i++ )
		{
			int RSPrefrence = PlayerPrefs.GetInt( "SelectedVehicle" );
			if (i == RSPrefrence) 
			{
				RickShaws[i].SetActive( true );
				SelectedRickShaw = RickShaws [i];

				if (!isNewEnvi) {
					int posRand = Random.Range (0, 10);
					SelectedRickShaw.transform.position = FreePositions [posRand].transform.position;
					SelectedRickShaw.transform.rotation = FreePositions [posRand].transform.rotation;
				} else {
					
					SelectedRickShaw.transform.position = newEnviFreePosition.transform.position;
					SelectedRickShaw.transform.rotation = newEnviFreePosition.transform.rotation;
				}
			}
			else
			{
				Destroy( RickShaws[i] );
				RickShaws[i] = null;
			}
		}
	}

	void InitCameraSel()
	{
		
		cameraSelection.GetComponent<RCC_Camera> ().SetPlayerCar (SelectedRickShaw);
	}
	public void TgleGear()
	{
		
		SelectedRickShaw.SendMessage ("ToggleGear");
	}
	/// <summary>
	/// Storing 11, or any value but 0, stops help from appearing in later Start calls.
	/// </summary>
	public void CameraSwitch()
	{
		help.SetActive (false);
	PlayerPrefs.SetInt("firsttimeHelp",11);

		Debug.Log ("Camera Click");
}
	/// <summary>
	/// Toggles input through the shared RCC_Settings; the visible icon always names the mode the
	/// next press selects.
	/// </summary>
	public void ControllSwitch()
	{
		
		if (!isArrowControll) {
			
			RCC_Settings.Instance.useSteeringWheelForSteering = false;
			ArrowIcon.SetActive (false);
			SteeringIcon.SetActive (true);
			isArrowControll = true;
		} else {
			
			RCC_Settings.Instance.useSteeringWheelForSteering = true;
			ArrowIcon.SetActive (true);
			SteeringIcon.SetActive (false);
			isArrowControll = false;
		}
}
	/// <summary>
	/// Takes one target off and shows current / max, e.g. 3 / 5 becomes 2 / 5; reaching 0 also
	/// calls GameOver.
	/// </summary>
	void ResetTarget()
	{
		currenttarget--;
		if (currenttarget > 0) {
			TargetText.text = currenttarget.ToString () + " / " + maxtarget.ToString ();

		} else {
			TargetText.text = currenttarget.ToString () + " / " + maxtarget.ToString ();
			GameOver ();
		}
	}
	public void SelectingVehicle( int index )
	{
	}

	/// <summary>
	/// Keeps the SelectedVehicle entry, destroys the rest, and outside free mode moves it to the
	/// level's start point.
	/// </summary>
	void InitRickShaw()
	{
		int RSPrefrence = PlayerPrefs.GetInt( "SelectedVehicle" );///Getting Value from prefrence Selected Level.
		for ( int i = 0 ; i < RickShaws.Length ; i++ )
		{
			if (i == RSPrefrence) 
			{
				RickShaws[i].SetActive( true );
				SelectedRickShaw = RickShaws [i];
			
				if (!isFreeMode) 
				{
					SelectedRickShaw.transform.position = SelectedLevelInfo.RickShawPosition.transform.position;
					SelectedRickShaw.transform.rotation = SelectedLevelInfo.RickShawPosition.transform.rotation;
				}
			}
			else
			{
				Destroy( RickShaws[i] );
				RickShaws[i] = null;
			}
		}
	}

	public void DisSelectingVehicle()
	{
		// Repeats StoppingVehicle every 0.1 seconds, first after 0.1 seconds.
		InvokeRepeating("StoppingVehicle",0.1f,0.1f);
	}

	void StoppingVehicle()
	{
	}

	void InitValues()
	{
		TimesUpController.SetActive (false);
		OutOfFuelController.SetActive (false);
		GameOverController.SetActive (false);
		GameCompleteController.SetActive (false);
		PausedController.SetActive (false);
		isRickShawDriveModeEnabled = false;

	}


	/// <summary>
	/// Keeps level LevelNo of the active environment and takes its info from the same index; in the
	/// new environment Storm enables rain with sky Timeline 18, otherwise rain is destroyed and
	/// Timeline is 13.
	/// </summary>
	void ManageLevels()
	{
		if (!isNewEnvi) 
		{
			for (int i = 0; i < TLevels.Length; i++) {
				if (i == LevelNo) {
					TLevels [i].SetActive (true);
					SelectedLevelInfo = Levels [LevelNo];
				} else {
					Destroy (TLevels [i]);
					TLevels [i] = null;
				}
		
			}
		} 
		else {
			for (int i = 0; i < newEnvironmentLevels.Length; i++) {
				if (i == LevelNo) {
					if (PlayerPrefs.GetInt ("Storm") == 1) {
						rain.SetActive (true);
						skyManagerNewEnvi.GetComponent<uSkyManager> ().Timeline = 18f;
					} else {
						Destroy(rain);
						skyManagerNewEnvi.GetComponent<uSkyManager> ().Timeline = 13f;

					}
					newEnvironmentLevels [i].SetActive (true);
					SelectedLevelInfo = newEnvironmentLevelsInfo [LevelNo];
				} else {
					Destroy (newEnvironmentLevels [i]);
					newEnvironmentLevels [i] = null;
				}
			}

		}
	}
	/// <summary>
	/// Outside free mode fills both objective texts and enables only the target types the level's
	/// flags request, starting their timers after 2 seconds.
	/// </summary>
	void InitLevels()
	{
		ManageLevels ();
		if (!isFreeMode) {
			ObjectiveText.text = SelectedLevelInfo.LevelHelpText;
			MainObjectiveText.text = SelectedLevelInfo.ObjectiveText;
			if (SelectedLevelInfo.isObjectCollection) {
				ObjectTarget.SetActive (true);
				Invoke ("StartObjectTargetTimer", 2f);
				Debug.Log ("StartTimer");
			}
			if (SelectedLevelInfo.isPhotoCaptured) {
				PhotoTarget.SetActive (true);
			}
			if (SelectedLevelInfo.isCheckpoint) {
				CheckPointTarget.SetActive (true);
				Invoke ("StartCheckPointTargetTimer", 2f);
			}


		}
	}

	void StartCheckPointTargetTimer(){
		CheckPointTarget.transform.GetChild (0).gameObject.SendMessage ("StartTimer", SelectedLevelInfo.LTime);
	}

	void StartObjectTargetTimer(){
		ObjectTarget.transform.GetChild (0).gameObject.SendMessage ("StartTimer", SelectedLevelInfo.LTime);
	}

	void initPlayerPosition(GameObject player)
	{
		if ((SelectedLevelInfo != null) && (player != null))
		{
		}
	}

	/// <summary>
	/// Completion is staged: ShowGameComplete scores after 0.5 s, then FinalGameComplete shows the
	/// result 1 s later, before time is slowed.
	/// </summary>
	public void JeepGameCompleted()
	{
		
		Invoke ("ShowGameComplete", 0.5f);
	}

	void ShowGameComplete()
	{
		Invoke ("FinalGameComplete",1f);
		ManagingStars ();
	}
	/// <summary>
	/// Non-cargo vehicles always get 3 stars. For the cargo vehicle, 100 percent gives 3, 50 to
	/// under 100 gives 2, above 0 gives 1; e.g. 3 of 5 is 60 and 2 stars. At 0 no branch runs, so
	/// coins stay 0 and newStar keeps its earlier value.
	/// </summary>
	void ManagingStars()
	{
		
		string starCount = "Star" + LevelNo;


		// Casting first makes this float division; integer 3 / 5 would give 0.
		float percent = (float)currenttarget / maxtarget * 100;
		Debug.Log ("percent" + percent);
	//First we will see if star count was previously saved.
	int currentStars = PlayerPrefs.GetInt(starCount);
		if (!isCargoAuto) {

			newStar = 3;
			earnedCoinCount = 500;
		} else {
			if (percent == 100) {
				newStar = 3;
				earnedCoinCount = 500;
			} else if (percent >= 50 && percent < 100) {
				newStar = 2;
				earnedCoinCount = 500;
			} else if (percent > 0 && percent < 50) {
				newStar = 1;
				earnedCoinCount = 500;

			} 
		}



		EarnedCoinText.text = earnedCoinCount.ToString ();
		// Coins are added to the saved total on every completion, even when the star record does
		// not improve.
		PlayerPrefs.SetInt ("TotalCoins", earnedCoinCount + PlayerPrefs.GetInt ("TotalCoins"));

	//Compare it with current star count, so we only save if new count is higher.
	//We don't want to replace 3 stars with 2 stars.
	if(currentStars < newStar)
	{
		//Save new star count.
		PlayerPrefs.SetInt(starCount, newStar);
	}
}
	/// <summary>
	/// lockFrom advances only when the finished level is at or past it and below the last index, 4
	/// new or 19 old; e.g. lockFrom 5 and level 5 stores 6, while replaying level 3 stores nothing.
	/// </summary>
	void FinalGameComplete()
	{
		// Time nearly stops; ResumedClick, RestartClick, NextClick and HomeClick set it back to 1.
		Time.timeScale = 0.00001f;
		Debug.LogError ("Time scale is " + Time.timeScale);
		lockFrom = PlayerPrefs.GetInt ("lockFrom");

		Debug.Log ("LevelNo " + LevelNo);
		if (lockFrom <= LevelNo) {
			if (isNewEnvi) {
				if (LevelNo < 4) {
					lockFrom++;
					PlayerPrefs.SetInt ("lockFrom", lockFrom);
					Debug.Log ("lockFrom ++ ");
				}
			} else {
				if (LevelNo < 19) {
					lockFrom++;
					PlayerPrefs.SetInt ("lockFrom", lockFrom);
					Debug.Log ("lockFrom ++ ");
				}
			}
		}
        GameCompleteController.SetActive(true);
		// All three stars are cleared before the first newStar are lit, so at least three children
		// are needed.
		for (int i = 0; i < 3; i++) {
			gameCompleteStars.transform.GetChild (i).gameObject.SetActive (false);
		}
		for (int j = 0; j < newStar ; j++) {
			gameCompleteStars.transform.GetChild (j).gameObject.SetActive (true);
		}
	}

	/// <summary>
	/// GameOver, OutOfFuel and TimesUp each show their panel, nearly stop time and request the
	/// fail-screen ad.
	/// </summary>
	void GameOver()
	{
		GameOverController.SetActive( true );
		Time.timeScale = 0.000001f;
		AdInitializer.ShowGameFaillScreenAdd();
	}
	void OutOfFuel()
	{
		
		OutOfFuelController.SetActive( true );
		Time.timeScale = 0.000001f;
		AdInitializer.ShowGameFaillScreenAdd();
	}
	public void TimesUp()
	{
		TimesUpController.SetActive( true );
		Time.timeScale = 0.000001f;
		AdInitializer.ShowGameFaillScreenAdd();
	}

	/// <summary>
	/// Free mode requests the fail-screen ad here instead of the pause ad.
	/// </summary>
	void PausedClick()
	{
		
		Time.timeScale = 0.0001f;
		if (isFreeMode) 
		{
			AdInitializer.ShowGameFaillScreenAdd ();

		}
		else 
		{
			AdInitializer.ShowGamePausedAdd ();
		}
		PausedController.SetActive (true);
	}

	void ResumedClick()
	{
		Time.timeScale = 1f;
		PausedController.SetActive( false );
	}

	/// <summary>
	/// Time.timeScale carries over into the loaded scene, so it is reset before reloading.
	/// </summary>
	void RestartClick()
	{
		loading.SetActive (true);
		Time.timeScale = 1f;
		Application.LoadLevel ("GamePlay");
	}

	/// <summary>
	/// Advances LevelNo but caps it at 19 old or 4 new, matching FinalGameComplete, so finishing
	/// the last level replays it.
	/// </summary>
	void NextClick()
	{
		loading.SetActive (true);
		Time.timeScale = 1f;
		LevelNo++;
		if (!isNewEnvi) {
			if (LevelNo > 19) {
				LevelNo = 19;
			}
		} 
		else {
			if (LevelNo > 4) {
				LevelNo = 4;
			}
		}
		PlayerPrefs.SetInt( "SelectedLevel", LevelNo );

		Application.LoadLevel("GamePlay");
	}

	/// <summary>
	/// Time is reset before leaving, as in RestartClick.
	/// </summary>
	void HomeClick()
	{
		Time.timeScale = 1f;
		loading.SetActive (true);
		AdInitializer.ShowBackToMainMenuScreenAdd();
		Application.LoadLevel("MainMenu");
	}
}
