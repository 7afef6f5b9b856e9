using UnityEngine;

public class HideObject : MonoBehaviour {
    [SerializeField][Range(0, 10)] private float timeToHide;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    private void OnEnable()
    {
        // Restarts each time the object is enabled, so it hides again timeToHide seconds (0 to 10)
        // after every activation.
        Invoke("HideThisObject", timeToHide);
    }

    private void HideThisObject()
    {
        gameObject.SetActive(false);
    }
}
