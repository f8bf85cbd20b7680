/*
 * Opens the settings popup: it blocks popup clicks, plays the click sound, activates SettingImage
 * and triggers its down animation. Buttons gated on the flag ignore taps until it is set true
 * again.
 */
using UnityEngine;
using UnityEngine.UI;

public class SettingButton : MonoBehaviour
{
    public GameObject SettingImage;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }


    public void SettingButtonClick()
    {
        MyClass.secondaryMenuClickEnable = false;
        MyClass.AudioPlay(GameObject.Find("BackGroundPlayer").audio, MyClass.AudioResources[14], MyClass.soundEnable);
        SettingImage.SetActive(true);
        SettingImage.GetComponent<Animator>().SetTrigger("SettingImageDown");
    }
}
