using UnityEngine;

public class SkyBoxMoving : MonoBehaviour {
    public float SkyboxSpeed = 1.0f;

    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
        // Rotation grows with Time.time; at speed 1 the sky turns one degree per second.
        RenderSettings.skybox.SetFloat("_Rotation", Time.time * SkyboxSpeed);

    }
}
