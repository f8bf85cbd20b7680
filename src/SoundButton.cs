/*
 * Shows the sound-on or sound-off sprite every frame from the shared switch. On a click allowed by
 * the popup-click flag, it plays the click sound and then flips the switch.
 */
using UnityEngine;
using UnityEngine.UI;

public class SoundButton : MonoBehaviour {
    //声音按钮，控制按钮音效
    public Sprite soundEnableSprite;
    public Sprite soundDisableSprite;//消音符号
    Image selfImage;

    // Use this for initialization
    void Start () {
        //获取自身图片
        selfImage = GetComponent<Image>();
	}
	
	// Update is called once per frame
	void Update () {
        //判断对按钮声音做出调整
        if (MyClass.soundEnable == true)
        {
            selfImage.sprite = soundEnableSprite;
        }
        else
        {
            selfImage.sprite = soundDisableSprite;
        }
	}

    //点击按钮执行的对应操作
    public void SoundButtonClick()
    {
        if (MyClass.secondaryMenuClickEnable == true)
        {
            // The sound plays before the flip, so turning sound off still clicks and turning it on
            // is silent.
            MyClass.AudioPlay(GameObject.Find("BackGroundPlayer").audio, MyClass.AudioResources[14], MyClass.soundEnable);
            MyClass.soundEnable = !MyClass.soundEnable;         
        }
    }
}
