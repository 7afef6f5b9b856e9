using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class LevelSelectionScript : MonoBehaviour {

	[Separator("Scene Panel")]
	[SerializeField] private GameScenes nextScene;
    [SerializeField] private GameScenes previousScene;

	[Separator("Buttons Panel")]
	[SerializeField] private Button[] levelButton;
	[SerializeField] private Button leftNavBtn;
	[SerializeField] private Button rightNavBtn;
	[SerializeField] private Button backButton;

	[Separator("Button BG")]
	[SerializeField] private GameObject levelButtonBG;

	[Separator("Button Groups")]
	[SerializeField] private GameObject groupOne;
	[SerializeField] private GameObject groupTwo;

	[Separator("Loading BG")]
	[SerializeField] private Image loadingBG;
    [SerializeField] private Image loadingSlider;
    AsyncOperation async;

	[Separator("Lock / Unlock Game Level")]
	[SerializeField] private bool islocked;

	/// <summary>
	/// Sets the state before any Start, so other scripts see level selection from their first
	/// frame.
	/// </summary>
	void Awake()
	{
		Singleton<GameManager>.Instance.gamestate = GAMESTATE.LEVELSELECTION_STATE;
	}

	// Use this for initialization
	private void Start()
	{
		Init();
		MethodListenerInit();

		// First time initialiazation
		if (!Singleton<GameManager>.Instance.initialized)
		{
			InitializeGame();
		}
		LevelInit();

		AdsManager.ShowAdmobInterstitialMethod();
	}

	#region Player Prefs Loading/Saving Data

	void InitializeGame()
	{
		GameDataHelper.LoadProgress();

		Singleton<GameManager>.Instance.initialized = true;
	}

	#endregion


	// Update is called once per frame
	private void Update()
	{
		if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer)
		{
			// GetKey stays true while the key is held, so LoadScene can be called on more than one
			// frame.
			if (Input.GetKey(KeyCode.Escape))
			{
				SceneManager.LoadScene(previousScene.ToString());
			}
		}


        if (async != null)
        {
            // Unity reports async loading as up to 0.9 until activation, so the bar is filled to 1
            // from that point.
            loadingSlider.fillAmount = async.progress;
            if (async.progress >= 0.9f)
            {
                loadingSlider.fillAmount = 1;
            }
        }
	}



	#region For Initilization Everything Unity Methods

	void Init()
	{
		Time.timeScale = 1;
		AudioListener.pause = false;
		GameObjectState(loadingBG, false);
		leftNavBtn.gameObject.SetActive(false);
		groupTwo.SetActive(false);
	}


	void MethodListenerInit()
	{
		backButton.onClick.AddListener(BackButtonOnClick);
		leftNavBtn.onClick.AddListener(LeftNavMethod);
		rightNavBtn.onClick.AddListener(RightNavMethod);

	}


	/// <summary>
	/// Not called in this class; levelButton is filled from the inspector.
	/// </summary>
	void GetAllButtonsMethod()
	{
		// find the main BG
		levelButtonBG = GameObject.FindGameObjectWithTag("LevelButtonBG");

		// set the buttons size for all buttons you have created
		levelButton = new Button[levelButtonBG.transform.childCount];

		//find all buttons in the Level Grid BG and set in to array
		for (int i = 0; i < levelButtonBG.transform.childCount; i++)
		{
			levelButton[i] = levelButtonBG.transform.GetChild(i).gameObject.GetComponent<Button>();
		}
	}

	/// <summary>
	/// Activates buttons and lock unavailable buttons.
	/// </summary>
	void LevelInit()
	{
		for (int i = 0; i < levelButton.Length; i++)
		{
			//Lock button feature get called
			if (islocked)
			{
				if (i < GameSaveData.Instance.unlockLevel)
				{
					levelButton[i].transform.GetChild(0).gameObject.SetActive(false);
					levelButton[i].interactable = true;
				}
				else
				{
					levelButton[i].transform.GetChild(0).gameObject.SetActive(true);
					levelButton[i].interactable = false;
				}
			}
			else
			{
				levelButton[i].interactable = true;
			}
		}
	}

	/// <summary>
	/// Sets any game object state as true or false
	/// </summary>
	/// <param name="currentButton"></param>
	/// <param name="state"></param>
	void GameObjectState(Button currentButton, bool state)
	{
		currentButton.gameObject.SetActive(state);
	}

	void GameObjectState(Image currentGameObject, bool state)
	{
		currentGameObject.gameObject.SetActive(state);
	}

	#endregion


	#region Buttons On-Click Events Equivalent

	/// <summary>
	/// Selects the level(LoadLevel)
	/// </summary>
	/// <param name="currentLevel">Current level.</param>
    public void SelectLevelOnClick(int currentLevel)
	{
        Singleton<GameManager>.Instance.currentLevel = currentLevel;
        // GameController reads currentLevel only when sessionStatus is true.
        Singleton<GameManager>.Instance.sessionStatus = true;

        AdsManager.InitializeAdmobInterstitialMethod();

        loadingBG.gameObject.SetActive(true);

        StartCoroutine(LoadGameIEnumerator());
    }

    IEnumerator LoadGameIEnumerator()
    {
        async = SceneManager.LoadSceneAsync(nextScene.ToString());

        yield return async;
       
    }



	/// <summary>
	/// method gets called to show next left levels
	/// </summary>
	public void LeftNavMethod()
	{
		// groupOne and groupTwo are two pages of buttons; only one page and the arrow that leads
		// to the other are shown at a time.
		groupOne.SetActive(true);
		rightNavBtn.gameObject.SetActive(true);
		groupTwo.SetActive(false);
		leftNavBtn.gameObject.SetActive(false);
	}

	/// <summary>
	/// To go forward to next level
	/// </summary>
	public void RightNavMethod()
	{
		groupTwo.SetActive(true);
		leftNavBtn.gameObject.SetActive(true);
		groupOne.SetActive(false);
		rightNavBtn.gameObject.SetActive(false);
	}

	/// <summary>
	/// When back button get clicked attach this funtion to back Button --OnClick event in inspector
	/// </summary>
	public void BackButtonOnClick()
	{
		SceneManager.LoadScene(previousScene.ToString());
	}



	#endregion
}
