using UnityEngine;
using UnityEngine.UI;

public class FlashButton : MonoBehaviour {

	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
	
	}

    public void FlashButtonClick()
    {
        if (MyClass.secondaryMenuClickEnable == true)
        {
            MyClass.secondaryMenuClickEnable = false;
            MyClass.AudioPlay(GameObject.Find("BackGroundPlayer").audio, MyClass.AudioResources[14], MyClass.soundEnable);
            // Mode 2 is set before the load, so the Game scene starts in that mode.
            MyClass.gameMode = 2;
            Application.LoadLevel("Game");
            
        }
    }
}
