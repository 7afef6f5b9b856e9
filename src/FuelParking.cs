using UnityEngine;
using UnityEngine.UI;

public class FuelParking : MonoBehaviour {
    [Header("Parking Wheel")]
    [SerializeField] private Collider parkingFL;
    [SerializeField] private Collider parkingRR;

    private GameObject currentPlayer;

    private GameObject WheelFLCollider;
    private GameObject WheelRRCollider;

    //to achive the bl_MiniMapItem of a current item
    [Header("bl Mini-Map Item")]
    [SerializeField] private GameObject blMiniMapItemObj;

    [Header("Move Target")]
    [SerializeField] private GameObject playerPositionTarget;
    [SerializeField] private GameObject otherObjects;   //to move player & others (explosion, zombie to bike)

    [Header("UI Element")]
    [SerializeField] private GameObject parkingParent;
    [SerializeField] private Image parkingCircle;

    private bool isparked;
    private bool oneTimeOnly;
    private bool wheelBounded;

    private GameObject fuelBarGameObject;
    private FuelBar fuelBarObject;

    private void Awake()
    {
        INIT(); //intialize method
    }

    // Use this for initialization
    void Start()
    {
        // Both lookups are delayed 2 s; a trigger reaching the refill before getFuelBarObject runs
        // would use a null FuelBar.
        Invoke("getFuelBarObject", 2);
        Invoke("GetVehicleWheels", 2);
    }


    // Update is called once per frame
    void Update() {
       

    }

    private void OnTriggerEnter(Collider other)
    {
        // Entering the zone pauses the timer and the fuel drain; leaving resumes both, even if no
        // refill happened.
        if (other.gameObject.CompareTag("Player"))
        {
            GameController.isTimerPaused = true;
            FuelBar.isFuelRunning = false;
            currentPlayer = other.gameObject;
            parkingParent.SetActive(true);
        }
    }


    /// <summary>
    /// Matches BikeParking's wheel check, but the circle fills every 0.08 s: 50 steps take about 4
    /// s after a 1 s delay.
    /// </summary>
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
                if (!oneTimeOnly)
                {
                    oneTimeOnly = true;
                    //call the function to perform the loading operation of the parking loading
                    CancelInvoke("LoadingParking");
                    InvokeRepeating("LoadingParking", 1, 0.08f);
                }
            }
            else
            {
                wheelBounded = false;
                oneTimeOnly = false;
            }
        }
    }

    private void OnTriggerExit(Collider other)
    {
        if (other.gameObject.CompareTag("Player"))
        {
            parkingParent.SetActive(false);
            parkingCircle.fillAmount = 0f;  //clear the parking circle
            isparked = false;       //parking state to false, denoted the player resides outside the parking region
            GameController.isTimerPaused = false;
            FuelBar.isFuelRunning = true;
            oneTimeOnly = false;
            CancelInvoke("LoadingParking");     //stop the parking loading when player leaves the parking region
        }
    }

    private void LoadingParking()
    {
        if (wheelBounded)
        {
            if (parkingCircle.fillAmount < 1)
                parkingCircle.fillAmount += 0.02f;
            else
            {
                CancelInvoke("LoadingParking");

                ParkingUI_INIT();
                ParkedToRefillFuel();
            }

        }
    }

    //initialization method
    private void INIT()
    {
        ParkingUI_INIT();
    }

    private void ParkingUI_INIT()
    {
        parkingCircle.fillAmount = 0f;  //assined zero to fillamount of circle loading
        parkingParent.SetActive(false); //deactivate the parking object to add some customized UI as well Position to Hud
    }

    //When player parked to the supposed parking area in the middle of the circuits
    private void ParkedToRefillFuel()
    {
        // Disabling the trigger means OnTriggerExit never runs here; the refill itself resumes the
        // timer and drain instead.
        gameObject.GetComponent<BoxCollider>().enabled = false;
        fuelBarObject.RefillTheFuel();
    }

    //set to the current object to new position
    private void SetThePositionRotation(GameObject currentObject, GameObject targetObject)
    {
        targetObject.transform.position = new Vector3(currentObject.transform.position.x, targetObject.transform.position.y, currentObject.transform.position.z);
        targetObject.transform.rotation = currentObject.transform.rotation;
    }

    //to verify the parking and wheel colliders are assigned
    private bool isParkingWheelSet()
    {
        bool isWheelPerformedRight = false;

        // Unity object truthiness: false for unassigned or destroyed references.
        if (parkingFL && parkingRR && WheelRRCollider && WheelFLCollider)
        {
            isWheelPerformedRight = true;
        }
        else
        {
            isWheelPerformedRight = false;
        }

        return isWheelPerformedRight;
    }

    //hide mini map item (questMarker)
    public void HideMiniMapItem()
    { 
        blMiniMapItemObj.GetComponent<bl_MiniMapItem>().DestroyItem(true);
    }

    //show mini map item (questMarker)
    public void ShowMiniMapItem()
    {
        // Passing false to DestroyItem is used here to show the marker again.
        blMiniMapItemObj.GetComponent<bl_MiniMapItem>().DestroyItem(false);
    }

    //find the FuelBar script and get the object to use methods of this class to perform fuel refilling
    private void getFuelBarObject()
    {
        fuelBarGameObject = GameObject.FindGameObjectWithTag("FuelBarGameObject");
        fuelBarObject = fuelBarGameObject.GetComponent<FuelBar>();
    }

    //to found the player vehicle's wheel(to verify collision of player and target vehicle)
    private void GetVehicleWheels()
    {
        WheelFLCollider = GameObject.FindGameObjectWithTag("PlayerWheelFLCollider");
        WheelRRCollider = GameObject.FindGameObjectWithTag("PlayerWheelRRCollider");
    }
}
