// Stand-ins for the minimap asset (bl_MiniMap, bl_MiniMapItem) and the car physics asset
// (RCC_CarControllerV3, RCC_Camera). Neither the map nor the car physics is rebuilt: these hold
// what the game's scripts set, and an item's marker is shown or hidden.
using UnityEngine;

public class bl_MiniMap : MonoBehaviour
{
    public GameObject m_Target;
}

public class bl_MiniMapItem : MonoBehaviour
{
    [SerializeField] private GameObject marker;

    /// <summary>True hides the item's marker on the map; false shows it again.</summary>
    public void DestroyItem(bool hide)
    {
        marker.SetActive(!hide);
    }
}

public class RCC_CarControllerV3 : MonoBehaviour
{
    public bool canControl = true;
    public float speed;
}

public class RCC_Camera : MonoBehaviour
{
    public RCC_CarControllerV3 playerCar;
}
