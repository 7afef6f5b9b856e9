using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Parking zone: the vehicle's two tagged wheels must overlap the two marks, in either orientation,
/// while a progress circle fills; then the parking task completes or the passenger cutscene starts.
/// </summary>
public class BikeParking : MonoBehaviour {
    [Header("Parking Wheel")]
    [SerializeField] private Collider parkingFL;
    [SerializeField] private Collider parkingRR;

    private GameObject currentPlayer;

    private GameObject WheelFLCollider;
    private GameObject WheelRRCollider;

    [Header("GameLogic Script")]
    [SerializeField] private GameLogic gameLogic;

    //to achive the bl_MiniMapItem of a current item
    [Header("bl Mini-Map Item")]
    [SerializeField] private GameObject blMiniMapItemObj;   

    [Header("Move Target")]
    [SerializeField] private GameObject playerPositionTarget; 
    [SerializeField] private GameObject otherObjects;   //to move player & others (explosion, zombie to bike)

    [Header("UI Element")]
    [SerializeField] private GameObject parkingParent;
    [SerializeField] private Image parkingCircle;

    /// <summary>
    /// Limited to 0 or 1 here; it is used as an index into GameLogic's sittedPassengerList.
    /// </summary>
    [SerializeField][Range(0,1)] private int personNum;
    [SerializeField] private bool isParkingOnly;
    [SerializeField] private bool isDrop;

    private bool isparked;
    private bool oneTimeOnly;
    private bool wheelBounded;

    private void Awake()
    {
        INIT(); //intialize method
    }

    // Use this for initialization
    void Start() {
        // Wheels are found 2 s after Start; OnTriggerStay before then would dereference null wheel
        // objects.
        Invoke("GetVehicleWheels", 2);
        GameLogic.personIndex = personNum;
    }
	
	// Update is called once per frame
	void Update () {
    }

    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.CompareTag("Player"))
        {
            currentPlayer = other.gameObject;
            parkingParent.SetActive(true);
        }
    }


    private void OnTriggerStay(Collider other)
    {
        if (other.gameObject.CompareTag("Player"))
        {
            isparked = true;        

            //when wheel gameObject perform the collider with the truckparking game object
            if ((parkingFL.bounds.Intersects(WheelFLCollider.GetComponent<Collider>().bounds) && parkingRR.bounds.Intersects(WheelRRCollider.GetComponent<Collider>().bounds))
                || (parkingFL.bounds.Intersects(WheelRRCollider.GetComponent<Collider>().bounds) && parkingRR.bounds.Intersects(WheelFLCollider.GetComponent<Collider>().bounds)))
            {
                wheelBounded = true;
                // Guards against starting a second InvokeRepeating while the wheels stay on the
                // marks; it is reset when they leave so filling can restart.
                if (!oneTimeOnly)
                {
                    oneTimeOnly = true;
                    //call the function to perform the loading operation of the parking loading
                    CancelInvoke("LoadingParking");
                    InvokeRepeating("LoadingParking", 1, 0.05f);
                }
            }
            else
            {
                wheelBounded = false;
                // The invoke keeps running but adds nothing while the wheels are off the marks, so
                // progress pauses rather than resets.
                oneTimeOnly = false;
            }
        }
    }

    private void OnTriggerExit(Collider other)
    {
        if (other.gameObject.CompareTag("Player"))
        {
            parkingParent.SetActive(false);
            currentPlayer = null;       //clear the global player gameobject
            parkingCircle.fillAmount = 0f;  //clear the parking circle
            isparked = false;       //parking state to false, denoted the player resides outside the parking region
            Singleton<GameManager>.Instance.canPickUp = false;
            oneTimeOnly = false;
            CancelInvoke("LoadingParking");     //stop the parking loading when player leaves the parking region
        }
    }

    private void LoadingParking()
    {
        if (wheelBounded)
        {
            // Adds 0.02 every 0.05 s after a 1 s delay, so about 50 steps, roughly 2.5 s, fill the
            // circle.
            if (parkingCircle.fillAmount < 1)
                parkingCircle.fillAmount += 0.02f;
            else
            {
                blMiniMapItemObj.GetComponent<bl_MiniMapItem>().DestroyItem(true);
                CancelInvoke("LoadingParking");
                otherObjects.SetActive(false);
                Singleton<GameManager>.Instance.canPickUp = true;
                ParkingUI_INIT();

                if (isParkingOnly)      //player simple parked game state
                    ParkedSuccessfully(true);
                else  //player parked the car to the supposed parked and active other Components
                    VehicleParkedGetPassengers();
            }
                
        }

    }

    //initialization method
    private void INIT()
    {
        ParkingUI_INIT();
        Singleton<GameManager>.Instance.canPickUp = false;      //cant pick notes from the target vehicle
    }

    private void ParkingUI_INIT()
    {
        parkingCircle.fillAmount = 0f;  //assined zero to fillamount of circle loading
        parkingParent.SetActive(false); //deactivate the parking object to add some customized UI as well Position to Hud
    }

    //to found the player vehicle's wheel(to verify collision of player and target vehicle)
    private void GetVehicleWheels()
    {
        WheelFLCollider = GameObject.FindGameObjectWithTag("PlayerWheelFLCollider");
        WheelRRCollider = GameObject.FindGameObjectWithTag("PlayerWheelRRCollider");
    }

    //when player parked to the defined stationary box
    private void VehicleParkedGetPassengers()
    {
        currentPlayer.GetComponent<Rigidbody>().isKinematic = true;     //clamped the player vehicle position (idle state)

        // Disabling the trigger stops further enter, stay and exit events, so the zone completes
        // only once.
        gameObject.GetComponent<BoxCollider>().enabled = false;     //disabled this parking object to stop other script tasks for current Ojbect state
        gameLogic.PlayAnimationOnTruckParked(currentPlayer, isDrop, playerPositionTarget);
    }

    //When player parked to the supposed parking area in the middle of the circuits
    private void ParkedSuccessfully(bool status)
    {
        if(status)
        {
            gameObject.GetComponent<BoxCollider>().enabled = false;
            status = false;

            Singleton<GameManager>.Instance.TaskComplete();
        }
    }

    //set to the current object to new position
    private void SetThePositionRotation(GameObject currentObject, GameObject targetObject)
    {
        targetObject.transform.position = new Vector3(currentObject.transform.position.x, targetObject.transform.position.y, currentObject.transform.position.z);
        targetObject.transform.rotation = currentObject.transform.rotation;
    }
}
