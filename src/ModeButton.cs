/*
 * Opens the mode-selection popup: it blocks popup clicks, plays the click sound, activates
 * ModeSelectImage and triggers its down animation.
 */
using UnityEngine;
using UnityEngine.UI;

public class ModeButton : MonoBehaviour
{
    public GameObject ModeSelectImage;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    public void ModeButtonClick()
    {
        // This click is not gated on the flag. The popup's own buttons stay inert until the flag
        // is set true, for example by SecondaryMenu.SecondaryMenuDownEnd.
        MyClass.secondaryMenuClickEnable = false;
        MyClass.AudioPlay(GameObject.Find("BackGroundPlayer").audio, MyClass.AudioResources[14], MyClass.soundEnable);
        ModeSelectImage.SetActive(true);
        ModeSelectImage.GetComponent<Animator>().SetTrigger("ModeSelectImageDown");
    }
}
