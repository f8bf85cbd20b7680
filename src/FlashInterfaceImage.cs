using UnityEngine;
using UnityEngine.UI;

public class FlashInterfaceImage : MonoBehaviour {

	public Sprite playingSprite;
	public Sprite defeatSprite;
	public Slider flashTimeSlider;
	Image selfImage;
	
	// Use this for initialization
	void Start () {
		selfImage = GetComponent<Image> ();
	}
	
	// Update is called once per frame
	void Update () {
		// Defeat art shows only once the state is Defeat and the slider has reached zero; any
		// other combination keeps the playing sprite.
		if (MyClass.gameState == GameState.Defeat && flashTimeSlider.value <= 0) {
			selfImage.sprite = defeatSprite;
		} else {
			selfImage.sprite = playingSprite;
		}
	}
}
