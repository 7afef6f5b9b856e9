using UnityEngine;

public class SplineLevelManager : MonoBehaviour {
    [SerializeField] private GameObject[] splineArray;

    // Use this for initialization
    void Start () {
        Invoke("EnableSplineOnLevel", 0.5f);
    }
	
	// Update is called once per frame
	void Update () {
		
	}

    private void EnableSplineOnLevel()
    {
        // currentLevel is 1-based: every spline except index currentLevel-1 is destroyed.
        for (int options = 0; options < splineArray.Length; options++)
        {
            if (splineArray[options] != splineArray[Singleton<GameManager>.Instance.currentLevel - 1])
            {

                Destroy(splineArray[options]);
            }
        }
    }
}
