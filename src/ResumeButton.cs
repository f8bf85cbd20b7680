/*
 * Closes the pause popup, undoing PauseButton. Only while popup clicks are enabled, it blocks
 * them, plays the click sound, sets the state to Playing, re-enables board clicks and fires
 * PauseImageUp on the parent's animator.
 */
using UnityEngine;
using UnityEngine.UI;

public class ResumeButton : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    public void ResumeButtonClick()
    {
        if (MyClass.secondaryMenuClickEnable == true)
        {
            MyClass.secondaryMenuClickEnable = false;
            MyClass.AudioPlay(GameObject.Find("BackGroundPlayer").audio, MyClass.AudioResources[14], MyClass.soundEnable);
            MyClass.gameState = GameState.Playing;
            GameController.Instance.blockClickEnable = true;
            transform.parent.GetComponent<Animator>().SetTrigger("PauseImageUp");
        }
    }
}
