using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Drains fuel on a fixed InvokeRepeating tick and refills it through FuelParking; the refill also
/// resumes the timer and fuel drain.
/// </summary>
public class FuelBar : MonoBehaviour {
    [SerializeField] private Image fuelImageFill;   //to show/fill the fuel
    [SerializeField] private Text fuelAlertText;    //fuel text for full level(fill/non-fill)
    [SerializeField] private GameObject fuelRefilledDialog;   //when player refill the fuel, this show the complete fill text
    [SerializeField] private GameObject fuelAlertDialog;   //when player fuel level below 50%, this gameObject shows up with the warning text
    [SerializeField] private GameObject[] fuelStationList;  //to show all the fuel-station available on a current map, used to collider with the player vehicle

    [SerializeField] private bool isFuelConsume;    //to start and stop the fuel from fuel Bar

    /// <summary>
    /// Static so FuelParking can pause and resume the drain without holding a reference; it is
    /// shared by every FuelBar in the scene.
    /// </summary>
    public static bool isFuelRunning;   //it was a public static bool which again used in many places

    //perform the fuel consuming per time rand action
    private const float fuelReduceRate = 0.01f;       //amount of fuel consumed per tick
    private bool oneTimeOnly;

    //a string variable which is used to show the warning text on 50% of fuel consuming 
    private const string fuelOutText = "you are running out of fuel go to fill station to refill, fuel icon indicating in map.";

    //created the waitforseconds for the show the warningText
    private WaitForSeconds fuelStartWait = new WaitForSeconds(0.5f);
    private WaitForSeconds fuelEndWait = new WaitForSeconds(0.01f);


    // Use this for initialization
    void Start () {
        fuelRefilledDialog.SetActive(false);    //deactivate the fuelRefilledDialog when game starts
        fuelImageFill.fillAmount = 1;           //filled the fuel

        // In the editor the inspector flag decides whether fuel drains; builds always drain.
        if (Application.isEditor)
            isFuelRunning = isFuelConsume;
        else
            isFuelRunning = true;

        // First tick after 5 s, then every 1.2 s. At 0.01 per tick a full bar lasts about 100
        // ticks, roughly 120 s of driving.
        InvokeRepeating("fuelDecreasing", 5,1.2f);
	}
	
	
	// Update is called once per frame
	void Update () {
		
	}

    //its a main method which performed the fuel decreasing action and the flow of action also 
    public void fuelDecreasing()
    {
        if(isFuelRunning)
        {
            // The drain can take fillAmount to zero or just below; the next tick then takes the
            // game-over branch, which repeats on every tick while the flag stays true.
            if(fuelImageFill.fillAmount > 0)
            {
                //when the fuel reached to the 50% of the fuel bar
                if (fuelImageFill.fillAmount < 0.5f && !Singleton<GameManager>.Instance.fuelOutIndication)
                {
                    Singleton<GameManager>.Instance.fuelOutIndication = true;
                    // Station colliders are only live while fuel is under half, so a full tank
                    // cannot trigger a refill.
                    fuelStationParkingMethod(true);
                    LeanTween.moveY(fuelAlertDialog.GetComponent<RectTransform>(), 400, 2).setEase(LeanTweenType.easeOutQuad).setDelay(0.6f).setOnComplete(ShowTheTextStartCoRoutine);
                }

                fuelImageFill.fillAmount -= fuelReduceRate;
            }
            else if (fuelImageFill.fillAmount <= 0)
            {
                Singleton<GameManager>.Instance.gameFailReason = "Ran Out of Fuel";
                Singleton<GameManager>.Instance.gameStatus = "asd";
                Singleton<GameManager>.Instance.GameLoose(0);
            }
        }
    }

    //this method is used to play the fuel warning coroutine 
    private void ShowTheTextStartCoRoutine()
    {
        StartCoroutine(FuelInstruction());
    }

    //this method is used to perform the actual fuel warning action 
    private IEnumerator FuelInstruction()
    {
        // Each character waits 0.5 s plus 0.01 s before the next, so the message takes about half
        // a second per character to type out.
        fuelAlertText.text = string.Empty;  //clear the warning text
        char[] characters = fuelOutText.ToCharArray();  //split the warning text

        //to show the splitted warning characters on warning text one by one
        foreach (char c in characters)
        {
            yield return fuelStartWait;
            fuelAlertText.text += c.ToString();
            yield return fuelEndWait;
        }

        //after completing the fuel warning characters 
        LeanTween.moveY(fuelAlertDialog.GetComponent<RectTransform>(), 960f, 2).setEase(LeanTweenType.easeOutQuad).setDelay(0.6f).setOnComplete(ShowTheTextStopCoRoutine);
    }

    //if the warning dialog is not hidden but the cooroutine is wasted , this function called
    private void ShowTheTextStopCoRoutine()
    {
        StopCoroutine(FuelInstruction());
    }

    //to refill the fuel when player parked on the fuel parking
    public void RefillTheFuel()
    {
        isFuelRunning = false;
        // Fires every 0.01 s after a 2 s delay, adding 0.01 each time, so an empty bar refills in
        // about 100 calls, roughly one second.
        InvokeRepeating("FuelRefilling", 2, fuelReduceRate);
    }

    //fuel refilling action 
    private void FuelRefilling()
    {
        if (fuelImageFill.fillAmount < 1)
            fuelImageFill.fillAmount += fuelReduceRate;
        else
        {
            // Once full, the stations are disabled again, and the timer and drain resume.
            fuelStationParkingMethod(false);
            CancelInvoke("FuelRefilling");
            fuelRefilledDialog.SetActive(true);
            GameController.isTimerPaused = false;
            isFuelRunning = true;
            Singleton<GameManager>.Instance.fuelOutIndication = false;
        }
    }

    //to enable or disable the colliders of all the fuel stations, corresponding to fuel states
    public void fuelStationParkingMethod(bool activeState)
    {
        // Every entry must carry a BoxCollider.
        foreach (GameObject fuelStationItem in fuelStationList)
            fuelStationItem.GetComponent<BoxCollider>().enabled = activeState;
    }
}
