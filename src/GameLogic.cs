using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Runs the parked cutscene: it swaps cameras, fades, places the vehicle, walks passengers or
/// zombies in, then completes the task.
/// </summary>
public class GameLogic : MonoBehaviour {
    [Header("Controls")]
    [SerializeField] private GameObject controls;

    [Header("Main Camera")]
    [SerializeField] private GameObject bikeMainCam;

    private GameObject passengerParent;
    private GameObject zombieParent;
    private GameObject carPlayer;
    private GameObject playerTransform;

    private GameObject[] passengers;
    private GameObject[] zombieList;

    private GameObject faderObject;
    private ScreenFader screenFaderObject;

    [SerializeField] private List<GameObject> sittedPassengerList;
    private bool isPassengerDroped = false;

    /// <summary>
    /// Static and written by each BikeParking in Start, so it holds the personNum of whichever
    /// Start ran last.
    /// </summary>
    public static int personIndex;

    private void Awake()
    {
        INIT();
        //part 0
        //set up deafult camera for all the animation scene
        Singleton<GameManager>.Instance.mainCamera = bikeMainCam;
    }

    // Use this for initialization
    void Start () {
        faderObject = GameObject.FindGameObjectWithTag("FaderObject");
        screenFaderObject = faderObject.GetComponent<ScreenFader>();
    }
	
	// Update is called once per frame
	void Update () {
		
	}

    //its an initialization function, called in private scope
    private void INIT()
    {
        if (!controls.activeSelf)
            controls.SetActive(true);

        foreach (var item in sittedPassengerList)
        {
            item.SetActive(false);
        }
    }

    //its a main method whichh called from ParkingCommand script(parent script), itis used to called the method according
    //to playing the animation on win
    public void PlayAnimationOnTruckParked(GameObject currentPlayer, bool isDroped, GameObject playerPositionTarget)
    {
        isPassengerDroped = isDroped;
        carPlayer = currentPlayer;
        playerTransform = playerPositionTarget;
        // The timer stays paused until the end of the coroutine, and resumes only if objectives
        // remain.
        GameController.isTimerPaused = true;  //its used to stop the timer when the game is wons
        StartCoroutine(PlayAnimationAndGameWin());

    }

    private IEnumerator PlayAnimationAndGameWin()
    {
        //part 1
        //camera switch to the special animation camera
        //deactive the player controller
        controls.SetActive(false);

        EnableAnimatedCamera();
        

        //part 2
        //get the zombie from zombieParent and grop enabled
        INIT_PassengerParent();

        // Zombies are only used on pickups; INIT_PassengerParent fills zombieList only in this
        // case.
        if (!isPassengerDroped)
        {
            yield return new WaitForSeconds(0.5f);
            GetZombies();
            yield return new WaitForSeconds(0.1f);
            ActiveZombie(); 
        }

        screenFaderObject.FadeOut();

        yield return new WaitForSeconds(0.5f);

        // The vehicle takes the target's x/z and rotation but keeps its own height, so it stays on
        // the ground.
        SetThePositionRotation(playerTransform, carPlayer);

        GetPassengers();        //get the passengers in related gameScenes

        if (isPassengerDroped)  //if passengers are droped from the coresponding places
        {
            // Indexes with personIndex, so the list must hold at least personNum + 1 entries.
            sittedPassengerList[personIndex].SetActive(false);
        }

        yield return new WaitForSeconds(2f);

        //part 3
        //set size to full and also play coressponding animation walk and run on game scene
        screenFaderObject.FadeIn();

        yield return new WaitForSeconds(1f);

        // Each passenger is activated before scaling and animating, with short waits between them,
        // so they appear one after another.
        foreach (var currentPassenger in passengers)
        {
            Person personObject = currentPassenger.GetComponent<Person>();
            yield return new WaitForSeconds(0.1f);
            currentPassenger.SetActive(true);
            yield return new WaitForSeconds(0.01f);
            personObject.PersonScaling();
            personObject.IsWalk = true;
            personObject.PersonWalkRunAnim(isPassengerDroped);
        }

        yield return new WaitForSeconds(1.5f);
        //wait for the passenger have to be coming to field (which makes the path visible to player)

        //part 4
        //switch to the main gameplay camera
        EnableMainCamera();
        screenFaderObject.FadeOut();

        yield return new WaitForSeconds(1f);
        screenFaderObject.FadeIn();
        //wait for the camera to switch back to the main camera


        Singleton<GameManager>.Instance.TaskComplete();

        if(!isPassengerDroped)          //if passengers are not droped, show the sitted passenger again
        {
            sittedPassengerList[personIndex].SetActive(true);
        }


        // When no objectives remain, the cutscene camera stays on and controls stay off, leaving
        // TaskComplete to handle the end of the level.
        if (Singleton<GameManager>.Instance.objectives > 0)
        {
            GameController.isTimerPaused = false;   //set the game resume
            // Undoes the kinematic lock set by BikeParking when the vehicle parked.
            carPlayer.GetComponent<Rigidbody>().isKinematic = false;
            Singleton<GameManager>.Instance.animationCamera.SetActive(false);      //disable animation Camera
            controls.SetActive(true);
        }
    }

    private void INIT_PassengerParent()
    {
        passengerParent = GameObject.FindGameObjectWithTag("PassengerParent");
        // Only sizes the arrays; GetPassengers and GetZombies fill them later from the children.
        passengers = new GameObject[passengerParent.transform.childCount];

        if (!isPassengerDroped)
        {
            zombieParent = GameObject.FindGameObjectWithTag("ZombieParent");
            zombieList = new GameObject[zombieParent.transform.childCount];
        }
    }

    //get the passengers which was childs of passengerParent gameObject
    private void GetPassengers()
    {
        // Resets the scale and enables physics before the passengers are shown.
        for (int index = 0; index < passengers.Length; index++)
        {
            passengers[index] = passengerParent.transform.GetChild(index).gameObject;
            passengers[index].transform.localScale = new Vector3(1, 1, 1);
            passengers[index].GetComponent<Rigidbody>().isKinematic = false;
        }
    }

    //get the zombie which was childs of zombieParent gameObject
    private void GetZombies()
    {
        for (int index = 0; index < zombieList.Length; index++)
        {
            zombieList[index] = zombieParent.transform.GetChild(index).gameObject;
            print("zombieList[index] = " + zombieList[index].name);
        }
    }

    //activated the added zombies
    private void ActiveZombie()
    {
        foreach (GameObject zombieObject in zombieList)
        {
            ZombieAnimation zombieAnim = zombieObject.GetComponent<ZombieAnimation>();
            zombieAnim.ZombieScaled();
            zombieAnim.IsZombieWalk = true;
            zombieAnim.ZombieWalkAnim();
        }
    }

    //set to the current object to new position
    private void SetThePositionRotation(GameObject currentObject, GameObject targetObject)
    {
        // Moves targetObject to currentObject on x/z only, keeping targetObject's y.
        targetObject.transform.position = new Vector3(currentObject.transform.position.x, targetObject.transform.position.y, currentObject.transform.position.z);
        targetObject.transform.rotation = currentObject.transform.rotation;
    }

    //used to disable animation camera and enable the main camera
    private void EnableMainCamera()
    {
        Singleton<GameManager>.Instance.mainCamera.SetActive(true);
        Singleton<GameManager>.Instance.animationCamera.SetActive(false);
    }

    //used to disable main camera and enable the animation camera
    private void EnableAnimatedCamera()
    {
        Singleton<GameManager>.Instance.mainCamera.SetActive(false);
        Singleton<GameManager>.Instance.animationCamera.SetActive(true);
    }

    //used to active and deactivate the controller
    private void PlayerControls(bool controlsState)
    {
        bool isActiveControls = true;

        // Alpha 0 with interactable false hides the controls; alpha 1 with interactable true shows
        // them.
        if (!controlsState)         //remove controls
            CanvasGroupMethod(0, controlsState);
        else if(controlsState == isActiveControls)  //add controls  //isActiveControls is indicating active state for player interactable state
            CanvasGroupMethod(1, controlsState);
    }

    //all the canvas group for controller performing active and deactive methodically
    private void CanvasGroupMethod(int alphaValue, bool interactableValue)
    {
        controls.GetComponent<CanvasGroup>().alpha = alphaValue;
        controls.GetComponent<CanvasGroup>().interactable = interactableValue;
    }
}
