using UnityEngine;
using UnityEngine.EventSystems;

public class ButtonUIController : MonoBehaviour, IPointerDownHandler, IPointerUpHandler {

	float input;
	public  bool pressing ;
	float sensitivity = 5; //keyboard interpretation sensitivity, a lower value will result in slower, smoother, acceleration/deceleration
	float gravity = 5; 
	

	// Use this for initialization
	void Awake () {
		input = 0;
	}
	
	public float GetInput
	{
		get{return input;}
	}

    public void OnPointerDown(PointerEventData eventData)
    {
        pressing = true;
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        pressing = false;
    }
	void OnPress(bool isPressed){
		pressing = isPressed;
	}
	// Update is called once per frame
	void Update () {
		
		// Rise and fall both take 0.2 s at rate 5. The clamps below keep input between 0 and 1.
		if (pressing == true ){
			input += Time.deltaTime*sensitivity;
		}else{
			input -= Time.deltaTime*gravity;
		}
		if (input < 0) input = 0;
		if (input > 1) input = 1;
	}
	
	/// <summary>
	/// Clears state so a release missed while disabled doesn't leave the button held.
	/// </summary>
	void OnDisable(){
		input = 0;
		pressing = false;
	}
}
