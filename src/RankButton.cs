using UnityEngine;
using UnityEngine.UI;

public class RankButton : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    public void RankButtonClick()
    {
        // Only plays the click sound.
        MyClass.AudioPlay(GameObject.Find("BackGroundPlayer").audio, MyClass.AudioResources[14], MyClass.soundEnable);
    }
}
