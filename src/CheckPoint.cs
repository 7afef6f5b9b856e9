using UnityEngine;

/// <summary>
/// Completes a task on each Player entry, including repeated entries, since the trigger is never
/// disabled.
/// </summary>
public class CheckPoint : MonoBehaviour {
    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    public void OnTriggerEnter(Collider other)
    {

        if (other.gameObject.tag == "Player")
        {
            Singleton<GameManager>.Instance.TaskComplete();
        }
    }
}
