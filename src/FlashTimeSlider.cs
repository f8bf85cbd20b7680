using UnityEngine;
using UnityEngine.UI;

public class FlashTimeSlider : MonoBehaviour {

	Slider selfSlider;
	bool gateBool = true;
	
	// Use this for initialization
	void Start () {
		selfSlider = GetComponent<Slider>();
	}
	
	// Update is called once per frame
	void Update () {
		selfSlider.value = GameController.Instance.flashTotalTime;
		// Defeat fires only after time reaches zero and no selected block is moving, so an
		// in-progress move can finish first.
		if (selfSlider.value <= 0 && gateBool && !GameController.Instance.selectedMoving) {
			GameController.Instance.GetMaxBlockValue();
			GameController.Instance.GameDefeat();
			// The gate makes the defeat calls run only once, even though the slider stays at zero
			// on later frames.
			gateBool = false;
		}
	}
}
