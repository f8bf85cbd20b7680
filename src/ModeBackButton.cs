/*
 * Closes the mode-selection popup. Only while popup clicks are enabled, it blocks them, plays the
 * click sound and fires ModeSelectImageUp on the object named ModeSelectImage.
 */
using UnityEngine;
using UnityEngine.UI;

public class ModeBackButton : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    public void ModeBackButtonClick()
    {
        if (MyClass.secondaryMenuClickEnable == true)
        {
            // The flag is cleared before the animation, so repeated taps are ignored until some
            // script sets it true again.
            MyClass.secondaryMenuClickEnable = false;
            MyClass.AudioPlay(GameObject.Find("BackGroundPlayer").audio, MyClass.AudioResources[14], MyClass.soundEnable);
            GameObject.Find("ModeSelectImage").GetComponent<Animator>().SetTrigger("ModeSelectImageUp");
        }
    }
}
