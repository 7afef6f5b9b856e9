/*
 * Parking-zone trigger that checks whether the player vehicle's front-left and rear-right wheels
 * sit inside two marker colliders, and fills a progress circle while they stay there. Entering the
 * zone shows the circle, and leaving it hides and resets everything. While both wheels overlap,
 * LoadingParking repeats every 0.05 s and adds to the fill. When the circle is full, the minimap
 * marker and the extra objects are removed and GameManager is told that passengers may be picked
 * up. Then either the task completes or GameLogic plays the passenger animation.
 */
using Cube.Lib.Billboard;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class Parking : MonoBehaviour
{
    [Header("Parking Wheel")]
    [SerializeField]
    private Collider parkingFL;
    [SerializeField]
    private Collider parkingRR;
    private GameObject currentPlayer;

    private GameObject WheelFLCollider;
    private GameObject WheelRRCollider;

    [Header("GameLogic Script")]
    [SerializeField]
    private GameLogic gameLogic;

    [Header("bl Mini-Map Item")]
    [SerializeField]
    private GameObject blMiniMapItemObj;

    [Header("Move Target")]
    [SerializeField]
    private GameObject playerPositionTarget;

    [SerializeField]
    private GameObject otherObjects;

    [Header("UI Element")]
    [SerializeField]
    private GameObject parkingParent;
    [SerializeField]
    private Image parkingCircle;

    [SerializeField]
    private bool isParkingOnly;

    [SerializeField]
    private bool isDrop;

    private bool isparked;

    private void Awake()
    {
        INIT();
    }

    private void Start()
    {
        // The wheel lookup is delayed two seconds, and the bounds test in OnTriggerStay reads the
        // colliders it finds, so they must be found before the vehicle enters.
        Invoke("GetVehicleWheels", 2f);
    }

    // Update is called once per frame
    void Update()
    {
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

            // Either orientation is accepted: the front-left marker on the front-left wheel and
            // the rear-right marker on the rear-right wheel, or the two swapped, so the vehicle
            // can park facing either way.
            if ((parkingFL.bounds.Intersects(WheelFLCollider.GetComponent<Collider>().bounds) && parkingRR.bounds.Intersects(WheelRRCollider.GetComponent<Collider>().bounds)) || (parkingFL.bounds.Intersects(WheelRRCollider.GetComponent<Collider>().bounds) && parkingRR.bounds.Intersects(WheelFLCollider.GetComponent<Collider>().bounds)))
            {
                wheelBounded = true;
                // oneTimeOnly stops the repeating fill from restarting on every physics step, and
                // the cancel before it prevents two repeats from running side by side.
                if (!oneTimeOnly)
                {
                    oneTimeOnly = true;
                    CancelInvoke("LoadingParking");
                    InvokeRepeating("LoadingParking", 1f, 0.05f);
                }
            }

            else
            {
                // When alignment is lost the fill stops growing but keeps its current amount, and
                // resetting oneTimeOnly lets realignment start the repeat again.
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
            currentPlayer = null;
            parkingCircle.fillAmount = 0f;
            isparked = false;
            // Leaving the zone takes back pickup permission, so Player treats touching a passenger
            // as a failure again.
            Singleton<GameManager>.Instance.canPickUp = false;
            oneTimeOnly = false;
            CancelInvoke("LoadingParking");
        }
    }

    private bool wheelBounded;

    private bool oneTimeOnly;

    private void LoadingParking()
    {
        if (wheelBounded == true)
        {
            if (parkingCircle.fillAmount < 1)
            {
                // At 0.02 per 0.05 s tick, the fill takes about 50 ticks, roughly 2.5 s after the
                // 1 s start delay, to reach 1.
                parkingCircle.fillAmount += 0.02f;
            }
            else
            {
                blMiniMapItemObj.GetComponent<bl_MiniMapItem>().DestroyItem(true);

                CancelInvoke("LoadingParking");
                otherObjects.SetActive(false);
                Singleton<GameManager>.Instance.canPickUp = true;
                ParkingUI_INIT();
                if (isParkingOnly)
                {
                    ParkedSuccessfully(true);
                }
                else
                {
                    VehicleParkedGetPassengers();
                }
            }
        }
    }

    #region HELPER METHODS

    private void INIT()
    {
        ParkingUI_INIT();
        Singleton<GameManager>.Instance.canPickUp = false;
    }

    private void ParkingUI_INIT()
    {
        parkingCircle.fillAmount = 0f;
        parkingParent.SetActive(false);
    }

    /// <summary>
    /// Finds player game object wheel colliders
    /// </summary>
    private void GetVehicleWheels()
    {
        WheelFLCollider = GameObject.FindGameObjectWithTag("PlayerWheelFLCollider");
        WheelRRCollider = GameObject.FindGameObjectWithTag("PlayerWheelRRCollider");
    }

    private void VehicleParkedGetPassengers()
    {
        // The vehicle is frozen and this zone's trigger is disabled before GameLogic runs the
        // pickup or drop animation toward the target.
        currentPlayer.GetComponent<RCC_CarControllerV3>().canControl = false;
        currentPlayer.GetComponent<Rigidbody>().isKinematic = true;
        gameObject.GetComponent<BoxCollider>().enabled = false;

        gameLogic.PlayAnimationOnTruckParked(currentPlayer, isDrop, playerPositionTarget);
    }

    private void ParkedSuccessfully(bool status)
    {
        if (status == true)
        {
            // Disabling the box collider stops the zone from firing again after the task has been
            // reported.
            gameObject.GetComponent<BoxCollider>().enabled = false;
            status = false;
            Singleton<GameManager>.Instance.TaskComplete();
        }
    }

    private void SetThePositionRotation(GameObject currentObject, GameObject targetObject)
    {
        // The target keeps its own height and takes only the horizontal position and the full
        // rotation of the source object.
        targetObject.transform.position = new Vector3(currentObject.transform.position.x, targetObject.transform.position.y, currentObject.transform.position.z);
        targetObject.transform.rotation = currentObject.transform.rotation;
    }

    #endregion HELPER METHODS
}
