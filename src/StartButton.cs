using UnityEngine;
using UnityEngine.UI;

public class StartButton : MonoBehaviour {

	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void StartButtonClick()
    {
        MyClass.AudioPlay(GameObject.Find("BackGroundPlayer").audio, MyClass.AudioResources[14], MyClass.soundEnable);
        // Always starts mode 0, whichever mode was last played.
        MyClass.gameMode = 0;
        Application.LoadLevel("Game");
    }
}
