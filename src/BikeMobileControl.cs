/*
 * Turns four on-screen button states into two smoothed axis values, throttle and steering, kept
 * near the range -1 to 1. The public press and release methods set flags, Update moves each axis
 * toward its held direction every frame and lets it fall back to zero when neither of its two
 * buttons is held, and other code reads the results through the two properties.
 */
using UnityEngine;

public class BikeMobileControl : MonoBehaviour {

	bool pressedAccel;
	bool pressedReverse;
	bool pressedLeft;
	bool pressedRight;
	float bikeInput;
	float bikeSteerInput;
	float sensitivity = 2; //keyboard interpretation sensitivity, a lower value will result in slower, smoother, acceleration/deceleration
	/// <summary>
	/// Rate per second at which an axis returns to zero once released; at 5 a value of 1 reaches 0
	/// in about 0.2 seconds.
	/// </summary>
	float gravity = 5; 

	// Use this for initialization
	void Awake () {
		bikeInput = 0;
		bikeSteerInput = 0;
	}
	
	public float BikeInput
	{
		get{return bikeInput;}
	}
	
	public float BikeSteerInput
	{
		get{return bikeSteerInput;}
	}
	// Update is called once per frame
	void Update () {
		if (pressedAccel){
			// The bound is checked before stepping, so the value can end slightly past 1; at
			// sensitivity 2, going from 0 to 1 takes about half a second.
			if(bikeInput < 1){
				bikeInput += Time.deltaTime*sensitivity;
			}
         print ("Accel Pressed");
		}
		if (pressedReverse){
			if(bikeInput > -1){
				bikeInput -= Time.deltaTime*sensitivity;
			}
            print ("Reverse Pressed");
		}
		if (pressedRight){
			if(bikeSteerInput < 1){
				bikeSteerInput += Time.deltaTime*sensitivity;}
         print ("Right Pressed");

		}
		if (pressedLeft){
			if(bikeSteerInput > -1){
				bikeSteerInput -= Time.deltaTime*sensitivity;}
         print ("Left Pressed");

		}
		//return to neutral when key not pressed
		if (pressedAccel == false && pressedReverse == false){
			if(bikeInput > 0){
				bikeInput -= Time.deltaTime*gravity;
				if(bikeInput <= 0){
					bikeInput = 0;
				}
			}
			else if(bikeInput < 0){
				bikeInput += Time.deltaTime*gravity;
				if(bikeInput >= 0){
					bikeInput = 0;
				}
			}
		}
		if (pressedRight == false && pressedLeft == false){
			if(bikeSteerInput > 0){
				bikeSteerInput -= Time.deltaTime*gravity;
				if(bikeSteerInput <= 0){
					bikeSteerInput = 0;
				}
			}
			else if(bikeSteerInput < 0){
				bikeSteerInput += Time.deltaTime*gravity;
				if(bikeSteerInput >= 0){
					bikeSteerInput = 0;
				}
			}
		}
	}

	public void OnAccelPressedDown(){
		pressedAccel = true;
	}
	public void OnAccelPressedUp(){
		pressedAccel = false;
	}
	public  void OnReversePressedDown(){
		pressedReverse = true;
	}
	public  void OnReversePressedUp(){
		pressedReverse = false;
	}
	public void OnRightPressedDown(){
		pressedRight = true;
	}
	public void OnRightPressedUp(){
		pressedRight = false;
	}
	public void OnLeftPressedDown(){
		pressedLeft = true;
	}
	public void OnLeftPressedUp(){
		pressedLeft = false;
	}
}
