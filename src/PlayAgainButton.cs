using UnityEngine;
using UnityEngine.UI;

public class PlayAgainButton : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// Unlike RestartButton this has no secondaryMenuClickEnable guard, so it works on any screen
    /// it is placed on.
    /// </summary>
    public void PlayAgainButtonClick()
    {
        MyClass.autoSaveState = 0;//清理错误的保存记录
        MyClass.isGuiding = false;
        MyClass.AudioPlay(GameObject.Find("BackGroundPlayer").audio, MyClass.AudioResources[14], MyClass.soundEnable);
        Application.LoadLevel("Game");
    }
}
