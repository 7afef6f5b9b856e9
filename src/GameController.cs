/*
 * Runs one level of the driving game: in carrier mode, Start reads the chosen level from the
 * shared GameManager and hides every objective's finish point. It then places the selected vehicle
 * at the level's spawn point, destroys all other levels and reveals the first objective. A
 * repeating Timer call counts the level's seconds down and tells GameManager the time is up at
 * zero. LevelCheck reveals the next finish point and, once GameManager's objective count is zero
 * or its status is "Loose", starts ShowDialog, which stops the clock, shows the result dialog and
 * awards stars from the share of time left. Outside carrier mode the levels and fuel bar are
 * hidden and the timer reads "FREE".
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;


#region Structs

/// <summary>
/// A playable vehicle and its on-screen controls.
/// </summary>
[System.Serializable]
public class PlayerList
{
	public GameObject playerObject;
	public CanvasGroup playerControls;
}

[System.Serializable]
public class Dialogs
{
	public Text coinsText;
	public Text timerText;
	public Text instructionText;
	public Text levelFailReasonText;
	public GameObject reasonObject;
	public GameObject levelFail;
	public GameObject levelComplete;
	public GameObject gameComplete;
	public GameObject gamePause;
	public GameObject loadingScreen;
}

[System.Serializable]
public class Sounds
{
	public GameObject countDown;
	public GameObject levelComplete;
	public GameObject levelFail;
	public GameObject[] backgroundLoops;
}

/// <summary>
/// One level: its root object, where the player starts, its time and its objectives in order.
/// </summary>
[System.Serializable]
public class LevelDetail
{
	/// <summary>
	/// Only the current level's object is kept; ActivateLevel destroys every other level's object
	/// and the parent of its spawn point.
	/// </summary>
	public GameObject levelObject;
	public PrimaryPlayer primaryPlayer;
	public LevelTimeSettings levelTimeSettings;
	public LevelObjectives[] levelObjectives;
}

[System.Serializable]
public class PrimaryPlayer
{
	/// <summary>
	/// SpawnPlayers places a player only when this is zero or more, but the vehicle it places is
	/// GameManager's currentPlayer.
	/// </summary>
	public int playerIndex;
	public Transform spawnPoint;
}

[System.Serializable]
public class LevelTimeSettings
{
	/// <summary>
	/// Minutes and seconds add up to the level's length in seconds, e.g. 2 and 30 give 150.
	/// </summary>
	public int minutes;
	public int seconds;
	public bool timePaused;
}

[System.Serializable]
public class LevelObjectives
{
	public GameObject finishPoint;
	/// <summary>
	/// Read from the objective shown last: when the next objective is revealed, this flag on the
	/// previous one hides that previous finish point.
	/// </summary>
	public bool hidePreviousObjective;
	public string objectiveInstruction;
}

[System.Serializable]
public class GameDebugging
{
	/// <summary>
	/// Inspector mirror of GameManager's objective count, refreshed in ActivateLevel and in each
	/// LevelCheck.
	/// </summary>
	public int objectivesLeft;
	public int levelTime;
}

#endregion

public class GameController : MonoBehaviour {

	#region Variables

	[Separator("Scene")]
	public GameScenes nextScene;
	public GameScenes previousScene;

	[SerializeField] private GameObject gameLevels;
	[SerializeField] private GameObject fuelBarObject;

	[Separator("Player's List")]
	public PlayerList[] players;

	[Separator("Dialogs")]
	public Dialogs dialogs;

	[Separator("Sounds")]
	public Sounds sounds;
	[Separator("Level's Detail")]
	[Tooltip("How many \"Levels\" you want to be playable")]
	public int playableLevels;
	public LevelDetail[] levelDetail;

	[Separator("Dialog Time Delay")]
	[Tooltip("After how much time dialog box should appear?")]
	public float levelWinTime;					// time after which sucess dialog should appear
	[Tooltip("After how much time dialog box should appear?")]
	public float levelFailTime;					// time after which fail dialog should appear

	[Separator("Only For Debugging")]
	public GameDebugging gameDebugging;

	private string levelInstruction = string.Empty;

	private GameObject mainPlayer;

	[Separator("Level CompletionStars")]
	[SerializeField] private GameObject[] levelCompletionStars;
	/// <summary>
	/// One cached wait reused by every yield between star reveals.
	/// </summary>
	private WaitForSeconds starsWait = new WaitForSeconds(0.1f);
	private WaitForSeconds startWait = new WaitForSeconds(1f);
	[SerializeField] private bool showGameOverReson;

	private int minutes;
	private int seconds;

	/// <summary>
	/// One-based: every levelDetail lookup uses currentLevel - 1, so it must be 1 or more before
	/// InitLevel runs.
	/// </summary>
	private int currentLevel;

	private int currentPlayerIndex;

	/// <summary>
	/// Count of objectives whose instruction has been shown, and so the index of the next objective
	/// to reveal.
	/// </summary>
	private int finishCount;

	private int starsCount;
	private int starIndex;

	/// <summary>
	/// Both in seconds; TimePercentage divides what is left by the full length.
	/// </summary>
	private float totalTime;
	private float currentTime;
	private float timePercent;

	private string timer;

	/// <summary>
	/// Static, so one flag is shared by all instances and kept across scene loads; Start clears it
	/// in carrier mode.
	/// </summary>
	public static bool isTimerPaused;
	public bool isCarrier;

	#endregion

	// Called once when instance is instatiated in a level !! Donot break anything
	private void Awake()
	{
		// Timer.TimeCounter counts down only while GameManager is in this state.
		Singleton<GameManager>.Instance.gamestate = GAMESTATE.GAMEPLAYSTART_STATE;
		InitializeVariables();

		// Clears the status left by an earlier round, so a previous "Loose" does not send
		// LevelCheck straight to the fail path.
		ResetVariables();

		// Only non-mobile players with isCarrier set force carrier mode; otherwise the mode
		// GameManager already holds is kept.
		if (Application.platform != RuntimePlatform.Android && Application.platform != RuntimePlatform.IPhonePlayer && isCarrier)
		{
			Singleton<GameManager>.Instance.gameMode = MODE.carrierMode;
		}
	}

	// Use this for initialization
	private void Start()
    {
		// Time.timeScale is global and survives scene loads, and pause and dialogs leave it near
		// zero, so it is reset to 1 here.
		Time.timeScale = 1;
		AudioListener.pause = false;

		if (Singleton<GameManager>.Instance.gameMode == MODE.carrierMode)
		{
			gameLevels.SetActive(true);
			fuelBarObject.SetActive(true);

			// Must run before InitLevel, because every level lookup below depends on the
			// currentLevel it sets.
			LevelAndPlayerDecision();

			if (!Singleton<GameManager>.Instance.initialized)
			{
				InitGame();
			}

			InitLevel();

			isTimerPaused = false;

			//Update coin text
			dialogs.coinsText.text = GameSaveData.Instance.Stars.ToString();

			// The first tick comes 0.5 s later, after totalTime and currentTime are set below;
			// ShowDialog's CancelInvoke stops it.
			InvokeRepeating("Timer", 0.5f, 1f);
			// Example: 1 minute 30 seconds gives 90.
			totalTime = (levelDetail[currentLevel - 1].levelTimeSettings.minutes * 60) + levelDetail[currentLevel - 1].levelTimeSettings.seconds;
			currentTime = totalTime;
		}
		else
		{
			fuelBarObject.SetActive(false);
			gameLevels.SetActive(false);
			dialogs.timerText.text = "FREE";
		}




		Time.timeScale = 1;
	}


	// Update is called once per frame
	private void Update()
	{
	}




	private void Timer()
	{

		// Once currentTime reaches 0, every later tick takes the time-up branch while the invoke
		// is still running.
		if (currentTime > 0)
		{
			if (!isTimerPaused)
			{
				// The count drops before it is shown, so the first display already reads one
				// second below the full length.
				currentTime--;

				//Update Time
				int minutes = Mathf.FloorToInt(currentTime / 60);
				int seconds = Mathf.FloorToInt(currentTime - (minutes * 60));

				//Format Time
				string timer = string.Format("{0:0}:{1:00}", minutes, seconds);

				//Update Timer
				dialogs.timerText.text = timer;
			}
		}
		else
		{
			Singleton<GameManager>.Instance.gameFailReason = "your time is up";
			Singleton<GameManager>.Instance.gameStatus = "asdas";
			Singleton<GameManager>.Instance.GameLoose();
		}
	}





	#region Private Methods

	// This methods reset the necessary varibales used in game for fresh start
	private void InitializeVariables()
	{
		mainPlayer = null;
		minutes = 0;
		seconds = 0;
		currentLevel = 0;
		currentPlayerIndex = 0;
		finishCount = 0;
		timer = string.Empty;
		starsCount = 0;
	}


	// This methods reset the game status variables
	private void ResetVariables()
	{
		Singleton<GameManager>.Instance.gameStatus = null;
		Singleton<GameManager>.Instance.gameFailReason = null;
		Singleton<GameManager>.Instance.fuelOutIndication = false;
	}


	private void PlayerDecision()
	{
	}

	private void LevelAndPlayerDecision()
	{
		// SelectLevelOnClick in level selection sets both sessionStatus and currentLevel; without
		// it currentLevel stays 0.
		if (Singleton<GameManager>.Instance.sessionStatus == true)
		{
			currentLevel = Singleton<GameManager>.Instance.currentLevel;
			// This index is replaced in SpawnPlayers by GameManager's currentPlayer.
			currentPlayerIndex = levelDetail[currentLevel - 1].primaryPlayer.playerIndex;
		}
	}


	private void InitGame()
	{
		// Saved progress is loaded once per run; the initialized flag is shared with the level
		// selection screen, which does the same.
		GameDataHelper.LoadProgress();

		Singleton<GameManager>.Instance.initialized = true;
	}

	/// <summary>
	/// Initializes the level set and defined in the inspector. Used non-wait method to make it efficient and fast
	/// </summary>
	private void InitLevel()
	{
		// Check if sound is missing
		SoundsCheck();

		// Initial Objectives Set before loading of level
		InitLevelObjectives();

		// instatiate player at spawn point in the level
		SpawnPlayers();

		// method to call for level activation
		ActivateLevel();

		// method being called to activate first objective's finish point automatically. The fuction called does the main work in itself ! :P
		ActivateFinishPoint();
	}

	/// <summary>
	/// Initials the level objectives.
	/// </summary>
	private void InitLevelObjectives()
	{
		// With no objectives only an error is logged, and ActivateFinishPoint later reveals
		// nothing because finishCount 0 is not below 0.
		if (levelDetail[currentLevel - 1].levelObjectives.Length > 0)
		{
			for (int i = 0; i < levelDetail[currentLevel - 1].levelObjectives.Length; i++)
			{
				if (levelDetail[currentLevel - 1].levelObjectives[i].finishPoint != null)
				{
					levelDetail[currentLevel - 1].levelObjectives[i].finishPoint.SetActive(false);
				}
			}
		}
		else
		{
			Debug.LogError("No Level Objectives have been defined in the inspector !");
		}


	}



	// add if available depending upon level need to change characters
	private void SpawnPlayers()
	{
		// if no index of player is provided for the level
		if (players.Length > 0 && currentPlayerIndex < players.Length)
		{
			// The bounds check above tests the index from LevelAndPlayerDecision; the index used
			// next comes from GameManager.currentPlayer.
			if (levelDetail[currentLevel - 1].primaryPlayer.playerIndex >= 0)
			{
				// initial player set in the level
				currentPlayerIndex = Singleton<GameManager>.Instance.currentPlayer;
				SetPlayerPosition(players[currentPlayerIndex].playerObject, levelDetail[currentLevel - 1].primaryPlayer.spawnPoint);
				// Shows and enables the control panel of the player at currentPlayerIndex, so it
				// must follow the index assignment.
				SwitchControls(1, true);
				players[currentPlayerIndex].playerObject.SetActive(true);
			}
			else
			{
				Debug.LogError("Player at Index->" + levelDetail[currentLevel - 1].primaryPlayer.playerIndex + " has not been assigned in the inspector !");
			}
		}
		else
		{
			Debug.LogError("Player->" + currentPlayerIndex + " has not been assigned in the inspector !");
		}



	}

	private void SetPlayerPosition(GameObject playerObject, Transform spawnPoint)
	{
		playerObject.transform.position = spawnPoint.position;
		playerObject.transform.rotation = spawnPoint.rotation;
	}

	/// <summary>
	/// private:: To Switch Player Controls i.e UI-Buttons
	/// </summary>
	private void SwitchControls(int bit, bool flag)
	{
		// Alpha 1 shows the panel and 0 hides it; flag turns input and raycast blocking on or off
		// together.
		players[currentPlayerIndex].playerControls.alpha = bit;
		players[currentPlayerIndex].playerControls.interactable = flag;
		players[currentPlayerIndex].playerControls.blocksRaycasts = flag;
	}

	/// <summary>
	/// To Change Player Characters At Run Time
	/// </summary>
	/// <param name="playerIndex"></param>
	public void SwitchPlayer(int playerIndex, bool deActivePrevious = false)
	{
		//activate Main Player

		// check if player exist
		if (playerIndex >= players.Length)
		{
			Debug.LogError("Player at index #" + playerIndex + " does not exist.");
			return;
		}

		// Disable current player
		if (!deActivePrevious)
		{
			// With deActivePrevious false the old player goes through DeActivatePlayer; with true
			// its GameObject is switched off directly.
			DeActivatePlayer(players[currentPlayerIndex].playerObject);
		}
		else
		{
			players[currentPlayerIndex].playerObject.SetActive(false);
		}

		// UnSwitch Controls
		SwitchControls(0, false);

		// Switch Index
		Singleton<GameManager>.Instance.currentPlayerIndex = currentPlayerIndex = playerIndex;

		// activate re-positioned player
		players[currentPlayerIndex].playerObject.SetActive(true);

		// Switch Controls
		SwitchControls(1, true);

	}

	private void ActivatePlayer(GameObject playerObject)
	{

	}

	private void DeActivatePlayer(GameObject playerObject)
	{

	}


	// to activate the level set in the inspector
	private void ActivateLevel()
	{
		// Destroyed levels keep their array entries, which then refer to destroyed objects, so
		// later code reads only index currentLevel - 1.
		for (int i = 0; i < levelDetail.Length; i++)
		{
			if (i == (currentLevel - 1))
			{
				levelDetail[i].levelObject.SetActive(true);
			}
			else
			{
				Destroy(levelDetail[i].primaryPlayer.spawnPoint.transform.parent.gameObject);
				Destroy(levelDetail[i].levelObject);
			}
		}

		#region Only For Debugging Objectives-Left and Time-Options

		// The count starts at the number of objectives; LevelCheck treats zero as a win.
		Singleton<GameManager>.Instance.objectives = levelDetail[currentLevel - 1].levelObjectives.Length;
		gameDebugging.objectivesLeft = Singleton<GameManager>.Instance.objectives;

		gameDebugging.levelTime = (levelDetail[currentLevel - 1].levelTimeSettings.minutes * 60) + levelDetail[currentLevel - 1].levelTimeSettings.seconds;

		#endregion


	}


	/// <summary>
	/// Check is may sound files are missing
	/// </summary>
	private void SoundsCheck()
	{
		// Logs only when all three sounds are missing at once.
		if (sounds.countDown == null && sounds.levelComplete == null && sounds.levelFail == null)
		{
			Debug.Log("Sounds are not assigned in inspector");
		}
	}


	private void ActivateFinishPoint()
	{
		// Example: finishCount 2 means objective 1 was the last revealed; if its flag is set its
		// finish point is hidden before objective 2 appears.
		if (finishCount > 0 && (levelDetail[currentLevel - 1].levelObjectives[finishCount - 1].hidePreviousObjective))
		{
			DeActivateFinishPoint();
		}

		// After every objective is revealed, further calls can still hide the last one but reveal
		// nothing.
		if (finishCount < levelDetail[currentLevel - 1].levelObjectives.Length)
		{
			// uses finishcount variable method gets called
			if (levelDetail[currentLevel - 1].levelObjectives[finishCount].finishPoint != null)
			{
				levelDetail[currentLevel - 1].levelObjectives[finishCount].finishPoint.SetActive(true);
			}

			ShowObjectiveInstruction();
		}
	}

	private void DeActivateFinishPoint()
	{
		// Reached only with finishCount above 0, so index finishCount - 1 is in range while
		// finishCount is at most the length.
		if (finishCount <= levelDetail[currentLevel - 1].levelObjectives.Length)
		{
			if (levelDetail[currentLevel - 1].levelObjectives[finishCount - 1].finishPoint != null)
			{
				levelDetail[currentLevel - 1].levelObjectives[finishCount - 1].finishPoint.SetActive(false);
			}
		}
	}

	private void ShowObjectiveInstruction()
	{
		// dialog appearance here
		LeanTween.moveY(dialogs.instructionText.transform.parent.gameObject.GetComponent<RectTransform>(), 0, 1f).setEase(LeanTweenType.easeOutQuad).setDelay(.6f);

		levelInstruction = string.Empty;
		levelInstruction = levelDetail[currentLevel - 1].levelObjectives[finishCount].objectiveInstruction;

		StartCoroutine(ObjectiveInstructionAnim(levelInstruction, dialogs.instructionText));
		// finishCount advances only for a non-empty instruction; with an empty one the same
		// objective is revealed again on the next call.
		if (levelInstruction.Length < 1)
		{
			Debug.LogError("No Instruction Text have been assigned in the inspector !");
		}
		else
		{
			finishCount++;
		}
	}

	#endregion


	#region Public Methods


	public void LevelCheck(int reasonIndex = 0)
	{
		gameDebugging.objectivesLeft = Singleton<GameManager>.Instance.objectives;

		// Any status other than "Loose", including null from ResetVariables, counts as still
		// playing.
		if (Singleton<GameManager>.Instance.gameStatus != "Loose")
		{
			// Reveals the next objective before the win test, on every check that is not a loss.
			ActivateFinishPoint();


			if (Singleton<GameManager>.Instance.objectives == 0)
			{
				Singleton<GameManager>.Instance.gameWin = true;
                DisableBackgroundLoops();
                sounds.levelComplete.SetActive (true);

				StartCoroutine(ShowDialog());
			}
		}
		else
		{
            DisableBackgroundLoops();
			print("Enter in Game Over");
			sounds.levelFail.SetActive(true);

			StartCoroutine(ShowDialog());
		}
	}

    private void DisableBackgroundLoops()
    {
        for (int i = 0; i < sounds.backgroundLoops.Length; i++)
        {
            sounds.backgroundLoops[i].SetActive(false);
        }
    }

	private IEnumerator ShowDialog()
	{
		// Stops the repeating Timer so currentTime is frozen for the star calculation.
		CancelInvoke();
		levelDetail[currentLevel - 1].levelTimeSettings.timePaused = true;

		//Stop Count Down
		if (sounds.countDown.activeInHierarchy)
		{
			Debug.LogError("count down timer still running");
		}
		isTimerPaused = true;
		//Stop Fuel
		FuelBar.isFuelRunning = false;
		AdsManager.ShowAdmobInterstitialMethod();

		if (Singleton<GameManager>.Instance.gameStatus == "Loose")
		{
			yield return new WaitForSeconds(levelFailTime);
			if (showGameOverReson)
			{
				dialogs.reasonObject.SetActive(true);
				dialogs.levelFailReasonText.text = Singleton<GameManager>.Instance.gameFailReason;
			}
			dialogs.levelFail.SetActive(true);
			Time.timeScale = 0.0001f;
		}
		else
		{
			// Progress is saved before the delay, so the unlock is kept even if the player leaves
			// during the wait.
			SaveLevel();
			yield return new WaitForSeconds(levelWinTime);

			// starIndex picks a set of three stars: 0 to 2 for the level-complete dialog, 3 to 5
			// for the game-complete one, so at least six are needed.
			if (currentLevel == playableLevels)
			{
				starIndex = 3;
				dialogs.gameComplete.SetActive(true);
			}
			else
			{
				starIndex = 0;
				dialogs.levelComplete.SetActive(true);
			}
			StartCoroutine(starOnLevelComplete());
		}
		yield return new WaitForSeconds(2f);
	}


	private IEnumerator ObjectiveInstructionAnim(string text, Text textUI)
	{
		yield return new WaitForSeconds(.8f);
		textUI.text = string.Empty;
		char[] charArray = text.ToCharArray();

		foreach (char currentChar in charArray)
		{
			yield return new WaitForSeconds(.1f);
			textUI.text += currentChar.ToString();
		}

		yield return new WaitForSeconds(.8f);
		LeanTween.moveY(dialogs.instructionText.transform.parent.gameObject.GetComponent<RectTransform>(), -200, 2f).setEase(LeanTweenType.easeOutQuad).setDelay(.6f);
	}


	private IEnumerator starOnLevelComplete()
	{
		// 3 stars
		if (TimePercentage() >= 50)
		{
			starsCount = 3;
			levelCompletionStars[starIndex].SetActive(true);
			yield return starsWait;
			starIndex = starIndex + 1;
			levelCompletionStars[starIndex].SetActive(true);
			yield return starsWait;
			starIndex = starIndex + 1;
			levelCompletionStars[starIndex].SetActive(true);
			yield return starsWait;
		}
		else if (TimePercentage() >= 30)
		{
			starsCount = 2;
			levelCompletionStars[starIndex].SetActive(true);
			yield return starsWait;
			starIndex = starIndex + 1;
			levelCompletionStars[starIndex].SetActive(true);
			yield return starsWait;
		}
		else if (TimePercentage() >= 10)
		{
			starsCount = 1;
			levelCompletionStars[starIndex].SetActive(true);
			yield return starsWait;
		}


		// save star
		GameSaveData.Instance.Stars += starsCount;
		GameDataHelper.SaveProgress();
		yield return starsWait;

		// Nearly freezes the scene once the stars are shown.
		Time.timeScale = 0.001f;
	}


	private float TimePercentage()
	{
		// Example: 45 s left of 90 gives 50.0 after rounding to one decimal.
		timePercent = (currentTime / totalTime) * 100;
		timePercent = (float)System.Math.Round(timePercent, 1);
		return timePercent;
	}


	private void SaveLevel()
	{
		// Only finishing the highest unlocked level unlocks the next; level selection enables
		// buttons with index below unlockLevel, e.g. 3 enables the first three.
		if (currentLevel == GameSaveData.Instance.unlockLevel)
		{
			GameSaveData.Instance.unlockLevel++;
			GameDataHelper.SaveProgress();
		}
	}

	// PAUSE GAME
	public void PauseGame()
	{
		dialogs.gamePause.SetActive(true);
		AudioListener.pause = true;
		print("Pasue");
		isTimerPaused = true;
		AdsManager.ShowAdmobInterstitialMethod();
		// Time is slowed to almost nothing instead of 0, and audio is paused with it.
		Time.timeScale = 0.0001f;
	}

	// RESUME GAME
	public void ResumeGame()
	{
		dialogs.gamePause.SetActive(false);
		Time.timeScale = 1;
		isTimerPaused = false;
		AudioListener.pause = false;
	}

	public void RetryLevel()
	{
		dialogs.loadingScreen.SetActive(true);
		AdsManager.InitializeAdmobInterstitialMethod();
		// Reloads the same scene; GameManager's currentLevel is unchanged, so the same level
		// starts again.
		SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);
	}

	public void NextLevel()
	{
		if (currentLevel != playableLevels)
		{
			// The increment is read by LevelAndPlayerDecision in the next scene, since
			// sessionStatus stays true.
			Singleton<GameManager>.Instance.currentLevel++;
			AdsManager.InitializeAdmobInterstitialMethod();
			dialogs.loadingScreen.SetActive(true);
			SceneManager.LoadScene(nextScene.ToString());
		}

	}

	public void MainMenu()
	{


		dialogs.loadingScreen.SetActive(true);
		AdsManager.InitializeAdmobInterstitialMethod();
		SceneManager.LoadScene(previousScene.ToString());


	}

	// coins
	public void AddTimer()
	{
		// Adds five seconds; totalTime is unchanged, so TimePercentage can pass 100.
		currentTime = currentTime + 5;
	}
	public void WatchAd()
	{
	}
	public void GameOverDialog()
	{
		Singleton<GameManager>.Instance.GameLoose();
	}

	#endregion
}
