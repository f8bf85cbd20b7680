/*
 * Opens the pause popup only while board clicks are enabled. It blocks popup and board clicks,
 * plays the click sound, sets the state to Pause, then activates PauseImage and triggers its down
 * animation.
 */
using UnityEngine;
using UnityEngine.UI;

public class PauseButton : MonoBehaviour {
    public GameObject PauseImage;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    public void PauseButtonClick()
    {
        // This runs on every click, even when the pause is refused, and moves the object named
        // MenuCanvas under UI_Canvas.
        GameObject.Find("MenuCanvas").transform.SetParent(GameObject.Find("UI_Canvas").transform);

        if (GameController.Instance.blockClickEnable == true)
        {
            MyClass.secondaryMenuClickEnable = false;
            MyClass.AudioPlay(GameObject.Find("BackGroundPlayer").audio, MyClass.AudioResources[14], MyClass.soundEnable);
            MyClass.gameState = GameState.Pause;
            GameController.Instance.blockClickEnable = false;
            PauseImage.SetActive(true);
            PauseImage.GetComponent<Animator>().SetTrigger("PauseImageDown");
        }
    }
}
