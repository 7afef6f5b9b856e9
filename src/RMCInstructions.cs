/*
 * Declares a component whose per-frame update does nothing.
 */
using UnityEngine;

public class RMCInstructions : MonoBehaviour {

	void Update () {
	}
}
