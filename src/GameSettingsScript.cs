/*
 * Drives the settings screen: each button writes a control scheme or sound choice into
 * GameManager's shared flags, then the button sprites are repainted from those flags. Tilt takes
 * priority over steering when drawing the selection, and arrows are shown selected when neither
 * flag is set. The sound toggle flips soundOff and then calls GameSoundState, which pauses or
 * resumes the global AudioListener and, being static, needs no instance.
 */
using UnityEngine;
using UnityEngine.UI;


#region Structs

[System.Serializable]
public class GameSettingUI
{
	/// <summary>
	/// Index 1 is shown after sound is turned on and index 0 after it is turned off.
	/// </summary>
	[Separator("Sound")]
	public Sprite[] soundOnOffSprite;
	public Button soundBtn;

	[Separator("Arrow")]
	public Sprite[] arrowSprite;
	public Button arrowBtn;

	[Separator("Tilt")]
	public Sprite[] tiltSprite;
	public Button tiltBtn;

	[Separator("Steering")]
	public Sprite[] steeringSprite;
	public Button steeringBtn;

	/// <summary>
	/// Index 0 is the unselected look and index 1 the selected look for the three control buttons.
	/// </summary>
	[Separator("Circle Sprite")]
	public Sprite[] selectedUnselectedSprite;

}

#endregion



public class GameSettingScript : MonoBehaviour
{
	#region Inspector Variables

	[SerializeField]
	private GameSettingUI gameSettingUI;

	#endregion



	#region Event Handle

	// Use this for initialization
	void Start()
	{
		// Gameplay pause and result dialogs leave the global timeScale near zero, so it is
		// restored on entering this screen.
		Time.timeScale = 1;
		ControlsSprite();
	}

	// Update is called once per frame
	void Update()
	{

	}

	#endregion


	#region Control Methods

	//Steering Control
	public void SteeringSelected()
	{
		Singleton<GameManager>.Instance.isSteering = true;
		Singleton<GameManager>.Instance.isTilt = false;
		ControlsSprite();
	}

	// arrow control
	public void ArrowSelected()
	{
		Singleton<GameManager>.Instance.isSteering = false;
		Singleton<GameManager>.Instance.isTilt = false;
		ControlsSprite();
	}
	
	// tile control
	public void TiltSelected()
	{
		Singleton<GameManager>.Instance.isSteering = false;
		Singleton<GameManager>.Instance.isTilt = true;
		ControlsSprite();
	}
	#endregion

	#region Sound
	/// <summary>
	/// Sounds possitive and negative.
	/// </summary>
	public void SoundOnOffMethod()
	{
		// The sprite shows the state after the toggle: turning sound on uses index 1, turning it
		// off uses index 0.
		if (Singleton<GameManager>.Instance.soundOff)
		{
			Singleton<GameManager>.Instance.soundOff = false;
			ChangeSprite(gameSettingUI.soundBtn, gameSettingUI.soundOnOffSprite[1]);
		}
		else
		{
			ChangeSprite(gameSettingUI.soundBtn, gameSettingUI.soundOnOffSprite[0]);
			Singleton<GameManager>.Instance.soundOff = true;
		}

		GameSoundState();
	}
	#endregion


	#region Change Sprite

	void ChangeSprite(Button currentButton, Sprite spriteToChange)
	{
		currentButton.GetComponent<Image>().sprite = spriteToChange;
	}

	void SelectedButton(Button selectedButton, Sprite selectedSprite, Button unselectButton1, Sprite unselectedSprite1, Button unselectButton2, Sprite unselectedSprite2)
	{
		ChangeSprite(selectedButton, selectedSprite);
		ChangeSprite(unselectButton1, unselectedSprite1);
		ChangeSprite(unselectButton2, unselectedSprite2);
	}

	#endregion


	#region Static Method

	/// <summary>
	/// Sound On Off Situation
	/// </summary>
	public static void GameSoundState()
	{
		if (Singleton<GameManager>.Instance.soundOff)
		{
			AudioListener.pause = true;
		}
		else
		{
			AudioListener.pause = false;
		}
	}
	#endregion


	void ControlsSprite()
	{
		// All three are first drawn unselected so that exactly one ends up marked selected below.
		ChangeSprite(gameSettingUI.arrowBtn, gameSettingUI.selectedUnselectedSprite[0]);
		ChangeSprite(gameSettingUI.steeringBtn, gameSettingUI.selectedUnselectedSprite[0]);
		ChangeSprite(gameSettingUI.tiltBtn, gameSettingUI.selectedUnselectedSprite[0]);

		// Tilt is checked first, so if both flags were true tilt would show as the choice.
		if (Singleton<GameManager>.Instance.isTilt)
		{
			ChangeSprite(gameSettingUI.tiltBtn, gameSettingUI.selectedUnselectedSprite[1]);
		}
		else if (Singleton<GameManager>.Instance.isSteering)
		{
			ChangeSprite(gameSettingUI.steeringBtn, gameSettingUI.selectedUnselectedSprite[1]);
		}
		else
		{
			ChangeSprite(gameSettingUI.arrowBtn, gameSettingUI.selectedUnselectedSprite[1]);
		}

	}
}
