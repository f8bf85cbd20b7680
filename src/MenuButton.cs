/*
 * Returns to the Menu scene from a popup. Only while popup clicks are enabled, it blocks them,
 * drops the reload and tutorial flags, plays the click sound and loads Menu.
 */
using UnityEngine;
using UnityEngine.UI;

public class MenuButton : MonoBehaviour {

	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
	
	}

    public void MenuButtonClick()
    {
        if (MyClass.secondaryMenuClickEnable == true)
        {
            MyClass.secondaryMenuClickEnable = false;
            MyClass.autoSaveState = 0;//清理错误的保存记录
            MyClass.isGuiding = false;
            MyClass.AudioPlay(GameObject.Find("BackGroundPlayer").audio, MyClass.AudioResources[14], MyClass.soundEnable);
            Application.LoadLevel("Menu");
        }
    }
}
