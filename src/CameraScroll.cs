/*
 * Slides this object along its local left axis each frame at a slider-controlled speed, resetting
 * x to 0 once past 112.
 */
using UnityEngine;
using UnityEngine.UI;

public class CameraScroll : MonoBehaviour {

	public Slider speedSlider;
	public float moveSpeed = 0.5f;
	
	void Start(){
		speedSlider.onValueChanged.AddListener((float h) => { ChangeSpeed(); });
	}
	void Update () {
		// Multiplying by deltaTime makes moveSpeed units per second, independent of frame rate.
		transform.Translate(Vector3.left * Time.deltaTime*moveSpeed);
		if(transform.position.x>112){
			transform.position = new Vector3(0,transform.position.y,transform.position.z);
		}	
	}
	void ChangeSpeed(){
		moveSpeed = speedSlider.value;
	}
}
