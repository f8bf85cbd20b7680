/*
 * Restarts the Game scene from a popup. Only while popup clicks are enabled, it blocks them,
 * clears the reload and tutorial flags, plays the click sound and reloads Game.
 */
using UnityEngine;
using UnityEngine.UI;

public class RestartButton : MonoBehaviour
{

    void Start()
    {

    }

    void Update()
    {

    }

    public void RestartButtonClick()
    {
        if (MyClass.secondaryMenuClickEnable == true)
        {
            MyClass.secondaryMenuClickEnable = false;
            MyClass.autoSaveState = 0;//清理错误的保存记录
            MyClass.isGuiding = false;
            MyClass.AudioPlay(GameObject.Find("BackGroundPlayer").audio, MyClass.AudioResources[14], MyClass.soundEnable);
            Application.LoadLevel("Game");
        }
    }
}
