using UnityEngine;

/// <summary>
/// PlayerPrefs key names for the first-launch flag, ad removal and the level unlock counter.
/// </summary>
public class AppConstants : MonoBehaviour {

	public const string IS_FIRST_TIME						=	"isfirsttime";
	public const string REMOVE_ADS_KEY						=	"removeads";
	public const string LEVEL_COUNTER_TO_UNLOCK				=	"levelcountertounlock";

	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
