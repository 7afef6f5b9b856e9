/*
 * Counts a level timer down by one every 0.1 s of scaled time, starting 2 s after Start, and shows
 * the rest as mm:ss. It counts only while not paused, while GameManager is in the gameplay state
 * and while objectives remain. When the count reaches zero under the same conditions it records
 * the time-up reason and calls GameManager.GameLoose on each following tick.
 */
using UnityEngine;
using UnityEngine.UI;

public class Timer : MonoBehaviour
{
	[Header("Timer Text")]
	[SerializeField] private Text timerText;
	private GAMESTATE gameState;
	[HideInInspector]
	public bool isTimerPause;
	private int minutes;
	private int seconds;

	/// <summary>
	/// Defaults to 100 and can be replaced through LevelTimer; from 100 the first tick shows 99 as
	/// "01:39".
	/// </summary>
	private float levelTimer = 100;

	#region Properties
	public float LevelTimer
	{
		get { return levelTimer; }
		set { levelTimer = value; }
	}




	#endregion

	#region Event Handler
	void Awake()
	{
		isTimerPause = false;
		Time.timeScale = 1;
	}
	void OnEnable()
	{		
	}
	void OnDisable()
	{
	}

	void Start()
	{
		InvokeRepeating("TimeCounter", 2f, 0.1f);
    }

	void Update()
	{
	}
    #endregion

	/// <summary>
	/// This is Main Timer method that gets countdown value and update it on UI Continuously
	/// </summary>
	private void TimeCounter()
	{
		if (!isTimerPause)
		{
			gameState = Singleton<GameManager>.Instance.gamestate;
			if (levelTimer > 0 && gameState == GAMESTATE.GAMEPLAYSTART_STATE && Singleton<GameManager>.Instance.objectives > 0)
			{
				levelTimer--;
				// Example: 125 gives 2 minutes and 5 seconds, shown as "02:05".
				minutes = (int)levelTimer / 60;
				seconds = (int)levelTimer % 60;
				timerText.text = string.Format("{0:00}:{1:00}", minutes, seconds);
			}
			else if (levelTimer == 0 && gameState == GAMESTATE.GAMEPLAYSTART_STATE && Singleton<GameManager>.Instance.objectives > 0)
			{
				Singleton<GameManager>.Instance.gameFailReason = "your time is up";
				Singleton<GameManager>.Instance.gameStatus = "asdas";
				Singleton<GameManager>.Instance.GameLoose();
			}
		}
	}
}
