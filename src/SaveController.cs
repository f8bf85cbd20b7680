/*
 * Every three seconds outside the tutorial, writes the persistent data to PlayerPrefs. This covers
 * per-mode scores and best scores, the sound and music switches, the reload flag, the game mode,
 * every board block value, and the running total time for modes 1 and 2. The firstPlay flag is
 * written every frame, tutorial or not.
 */
using UnityEngine;
using UnityEngine.UI;

public class SaveController : MonoBehaviour
{
    float saveTimer;//保存操作计时器
    // Use this for initialization
    void Start()
    {
        // Starting at 3 makes the first non-tutorial Update save at once instead of after three
        // seconds.
        saveTimer = 3;
    }

    // Update is called once per frame
    void Update()
    {
        if (!MyClass.isGuiding)
        {
            saveTimer += Time.deltaTime;

            if (saveTimer >= 3)
            {
                // The timer is reset to 0 rather than reduced by 3, so one long frame never
                // triggers back-to-back saves.
                saveTimer = 0;
                for (int i = 0; i < MyClass.bestScore.Length; i++)
                {
                    PlayerPrefs.SetInt("bestScore" + i, MyClass.bestScore[i]);
                    PlayerPrefs.SetInt("score" + i, MyClass.score[i]);
                }
                //保存声音开关状态
                if (MyClass.soundEnable)
                {
                    PlayerPrefs.SetInt("soundEnable", 1);
                }
                else
                {
                    PlayerPrefs.SetInt("soundEnable", 0);
                }
                //保存背景音乐开关状态
                if (MyClass.musicEnable)
                {
                    PlayerPrefs.SetInt("musicEnable", 1);
                }
                else
                {
                    PlayerPrefs.SetInt("musicEnable", 0);
                }

                //autoSaveState值记录为1，指启动了自动记录操作，为0则不记录
                //先将当前保存状态赋给每个label记录
                PlayerPrefs.SetInt("autoSaveState", MyClass.autoSaveState);
                //将当前游戏模式记录下来
                PlayerPrefs.SetInt("gameMode", MyClass.gameMode);
                //对界面上所有块进行保存，记录其当前状态
                for (int j = 0; j < MyClass.row; j++)
                {
                    for (int k = 0; k < MyClass.colume; k++)
                    {
                        // The key puts k first, so k = 2, j = 0 gives autoSaveBlockValue2-0,
                        // matching the [k, j] array index.
                        PlayerPrefs.SetInt("autoSaveBlockValue" + k + "-" + j, GameController.Instance.autoSaveBlockValue[k, j]);
                    }
                }
                // Only the current mode's timer is written, so the other mode's stored time keeps
                // its last saved value.
                if (MyClass.gameMode == 1)
                {
                    PlayerPrefs.SetFloat("arcadeTotalTime", GameController.Instance.arcadeTotalTime);
                }
                if (MyClass.gameMode == 2)
                {
                    PlayerPrefs.SetFloat("flashTotalTime", GameController.Instance.flashTotalTime);
                }
            }
        }
        PlayerPrefs.SetInt("firstPlay", MyClass.firstPlay);
    }
}
