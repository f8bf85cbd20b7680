/*
 * Keeps the button's sprite matched to the shared music switch every frame. On a click allowed by
 * the popup-click flag, it plays the click sound, flips the switch, and resumes or pauses the
 * BackGroundPlayer audio source.
 */
using UnityEngine;
using UnityEngine.UI;

public class MusicButton : MonoBehaviour {
    //背景音乐开关按钮
    public Sprite musicEnableSprite;
    public Sprite musicDisableSprite;//静音符号

    Image selfImage;

    // Use this for initialization
    void Start () {
        //将自身图片赋值
        selfImage = this.GetComponent<Image>();
	}
	
	// Update is called once per frame
	void Update () {
        //判断背景音乐开关状态并赋图
        if (MyClass.musicEnable == true)
        {
            // The sprite is reassigned every frame, so the icon also follows changes other scripts
            // make to musicEnable.
            selfImage.sprite = musicEnableSprite;
        }
        else
        {
            selfImage.sprite = musicDisableSprite;
        }
	}

    /// <summary>
    /// The click sound is gated by soundEnable, not musicEnable, so it can play even while music is
    /// being switched off.
    /// </summary>
    public void MusicButtonClick()
    {
        if (MyClass.secondaryMenuClickEnable == true)
        {
            //播放button生效音效
            MyClass.AudioPlay(GameObject.Find("BackGroundPlayer").audio, MyClass.AudioResources[14], MyClass.soundEnable);
            //更改背景音乐开关
            MyClass.musicEnable = !MyClass.musicEnable;
            //执行音乐开关指令，开则启动，关则静音
            if (MyClass.musicEnable == true)
            {
                // The player object is looked up by name on each click, so it must exist in the
                // current scene.
                GameObject.Find("BackGroundPlayer").audio.Play();
            }
            else
            {
                GameObject.Find("BackGroundPlayer").audio.Pause();
            }
        }
    }
}
