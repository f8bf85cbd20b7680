/*
 * Starts the background music at scene start if music is enabled. When the component is disabled,
 * it writes the scores, the sound and music switches, the reload flag and the game mode to
 * PlayerPrefs.
 */
using UnityEngine;
using UnityEngine.UI;

public class MenuDataController : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {
        MyClass.AudioPlay(GameObject.Find("BackGroundPlayer").audio, MyClass.musicEnable);
    }

    // Update is called once per frame
    void Update()
    {

    }

    //当场景消失时保存数据
    void OnDisable()
    {
        // This is skipped during the tutorial, so tutorial scores and the forced mode 0 are not
        // written over the saved values.
        if (!MyClass.isGuiding)
        {
            // Both arrays hold 4 entries, giving the keys bestScore0..bestScore3 and
            // score0..score3.
            for (int i = 0; i < MyClass.bestScore.Length; i++)
            {
                PlayerPrefs.SetInt("bestScore" + i, MyClass.bestScore[i]);
                PlayerPrefs.SetInt("score" + i, MyClass.score[i]);
            }

            // The booleans are stored as 1 or 0 because PlayerPrefs has no bool setter.
            if (MyClass.soundEnable)
            {
                PlayerPrefs.SetInt("soundEnable", 1);
            }
            else
            {
                PlayerPrefs.SetInt("soundEnable", 0);
            }

            if (MyClass.musicEnable)
            {
                PlayerPrefs.SetInt("musicEnable", 1);
            }
            else
            {
                PlayerPrefs.SetInt("musicEnable", 0);
            }
            // SaveController writes the same keys, so whichever writes last wins.
            PlayerPrefs.SetInt("autoSaveState", MyClass.autoSaveState);
            PlayerPrefs.SetInt("gameMode", MyClass.gameMode);
        }
    }
}
