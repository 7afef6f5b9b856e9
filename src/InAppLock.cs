using UnityEngine;

public class InAppLock : MonoBehaviour
{

	#region Start
	void Start()
	{
		// The first launch records itself and the first unlocked level.
		if (!PlayerPrefsBool.GetBool(AppConstants.IS_FIRST_TIME))
		{
			PlayerPrefsBool.SetBool(AppConstants.IS_FIRST_TIME, true);
			PlayerPrefs.SetInt(AppConstants.LEVEL_COUNTER_TO_UNLOCK, 1);
		}
	}
	#endregion
}
