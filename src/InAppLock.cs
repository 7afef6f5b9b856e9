using UnityEngine;

public class InAppLock : MonoBehaviour
{

	#region Start
	void Start()
	{
		// Only reads values with defaults; nothing is written here.
		if (!PlayerPrefsBool.GetBool(AppConstants.IS_FIRST_TIME))
		{
			PlayerPrefsBool.GetBool(AppConstants.IS_FIRST_TIME, true);
			PlayerPrefs.GetInt(AppConstants.LEVEL_COUNTER_TO_UNLOCK, 1);
		}
	}
	#endregion
}
