/*
 * Handles a tap on the tutorial intro image. Only while popup clicks are enabled, it blocks them,
 * plays click sound 14, sets the state to Playing, enables board clicks and fires the image's exit
 * trigger.
 */
using UnityEngine;

public class GuideImage : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {

    }
    
    // Update is called once per frame
    void Update()
    {

    }

    public void GuideImageClick()
    {
        if (MyClass.secondaryMenuClickEnable==true)
        {
            // This is cleared first so that taps during the exit animation do nothing.
            MyClass.secondaryMenuClickEnable = false;
            MyClass.AudioPlay(GameObject.Find("BackGroundPlayer").audio, MyClass.AudioResources[14], MyClass.soundEnable);
            MyClass.gameState = GameState.Playing;
            GameController.Instance.blockClickEnable = true;
            GetComponent<Animator>().SetTrigger("GuideImageExit");
        }
    }
}
