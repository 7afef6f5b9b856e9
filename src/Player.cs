/*
 * Player vehicle component that registers the animation camera with GameManager and points the
 * minimap at itself. It ends the game when the vehicle hits a pedestrian, a passenger it is not
 * yet allowed to pick up, or water. Passenger pickups count only after Parking has set
 * GameManager.canPickUp.
 */
using UnityEngine;


public enum MODE
{
    FreeMode,
    carrierMode
}

public class Player : MonoBehaviour
{
    [Header("Camera Attributes")]

    private GameObject player;

    [Header("Animation Camera")]
    [SerializeField]
    private GameObject animationCamera;

    [Header("bl_MiniMap")]
    [SerializeField]
    private bl_MiniMap blMiniMap;

    void Start()
    {
        player = gameObject;
        INIT();
    }

    // Update is called once per frame
    void Update()
    {

    }

    #region HELPER METHODS

    private void INIT()
    {
        animationCamera.SetActive(false);
        Singleton<GameManager>.Instance.animationCamera = animationCamera;
        blMiniMap.m_Target = gameObject;
    }

    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.CompareTag("Pedestrain"))
        {
            player.GetComponent<RCC_CarControllerV3>().speed = 10f;
            // Hiding the pedestrian keeps this trigger from firing again for the same object.
            other.gameObject.SetActive(false);
            Singleton<GameManager>.Instance.gameFailReason = "You Kill the Pedestrian";
            Singleton<GameManager>.Instance.gameStatus = "asdas";
            Singleton<GameManager>.Instance.GameLoose(0);
        }
        else if (other.gameObject.CompareTag("PickUp"))
        {
            if (Singleton<GameManager>.Instance.canPickUp == true)
            {
                // Pickup is allowed, so the passenger is simply hidden as collected.
                other.gameObject.SetActive(false);
            }
            else
            {
                Singleton<GameManager>.Instance.gameFailReason = "You Kill the Passenger";
                other.gameObject.SetActive(false);
                Singleton<GameManager>.Instance.gameStatus = "asdas";
                Singleton<GameManager>.Instance.GameLoose(0);
            }
        }
        else if (other.gameObject.tag == "Water") {
            // Untagging the water stops the same trigger from causing a second loss, and clearing
            // the camera's car makes the camera stop following it.
            other.gameObject.tag = "Untagged";
            FindObjectOfType<RCC_Camera>().playerCar = null;
            Singleton<GameManager>.Instance.gameStatus = "asdas";
            Singleton<GameManager>.Instance.GameLoose(0);
        }
    }

    private void OnDestroy()
    {
    }

    #endregion
}
