/*
 * Slides this object along its local Z axis with an exponential ease-out LeanTween: DoorOpen moves
 * it to ZAxisEndVal and DoorClose moves it back to ZAxisStartVal.
 */
using UnityEngine;

public class DoorOpenByLeanTween : MonoBehaviour {
    Transform door;
    /// <summary>
    /// Local Z of the closed position, the target of DoorClose.
    /// </summary>
    [SerializeField] private float ZAxisStartVal;
    [SerializeField] private float ZAxisEndVal;
    [SerializeField] private float XAxisVal;

    // Use this for initialization
    void Start () {
        door = GetComponent<Transform>();
    }
	
	// Update is called once per frame
	void Update () {
		
	}

    public void DoorOpen()
    {
        LeanTween.moveLocalZ(this.gameObject, ZAxisEndVal, 1f).setSpeed(1.5f).setEase(LeanTweenType.easeOutExpo);
    }

    public void DoorClose()
    {
        LeanTween.moveLocalZ(this.gameObject, ZAxisStartVal, 1f).setSpeed(1.5f).setEase(LeanTweenType.easeOutExpo);
    }
}
