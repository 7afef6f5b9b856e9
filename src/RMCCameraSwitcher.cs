/*
 * Each press of C switches rendering to the next object tagged MainCamera, wrapping from the last
 * back to the first.
 */
using UnityEngine;

public class RMCCameraSwitcher : MonoBehaviour {

	GameObject[] cameras;
	/// <summary>
	/// Starts at 0, so the first camera found counts as active.
	/// </summary>
	int actCamera;
	
	void Start () {
		cameras = GameObject.FindGameObjectsWithTag("MainCamera");
	}
	
	void Update () {
		if (Input.GetKeyDown(KeyCode.C))
		{
			if(actCamera < cameras.Length - 1){
				cameras[actCamera].GetComponent<Camera>().enabled = false;
				cameras[actCamera+1].GetComponent<Camera>().enabled = true;
				actCamera++;
			}else{
				actCamera = 0;
				cameras[cameras.Length - 1].GetComponent<Camera>().enabled = false;
				cameras[0].GetComponent<Camera>().enabled = true;
			}
		}
	}
}
