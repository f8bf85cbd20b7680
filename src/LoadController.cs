using UnityEngine;

/// <summary>
/// The first scene's controller: reads back what the save paths wrote, then opens the tutorial, the
/// unfinished game or the menu.
/// </summary>
public class LoadController : MonoBehaviour
{
    void Start()
    {
        for (int i = 0; i < MyClass.bestScore.Length; i++)//分数读取
        {
            MyClass.bestScore[i] = PlayerPrefs.GetInt("bestScore" + i, 0);
            MyClass.score[i] = PlayerPrefs.GetInt("score" + i, 0);
        }
        //游戏设置状态读取
        MyClass.soundEnable = PlayerPrefs.GetInt("soundEnable", 1) == 1;
        MyClass.musicEnable = PlayerPrefs.GetInt("musicEnable", 1) == 1;
        //游戏数值读取
        MyClass.autoSaveState = PlayerPrefs.GetInt("autoSaveState", 0);
        MyClass.gameMode = PlayerPrefs.GetInt("gameMode", 0);
        MyClass.firstPlay = PlayerPrefs.GetInt("firstPlay", 1);

        if (MyClass.firstPlay == 1)//首次启动进入引导
        {
            MyClass.firstPlay = 0;
            MyClass.isGuiding = true;
            Application.LoadLevel("Game");
        }
        else if (MyClass.autoSaveState == 1)//有未完成的游戏时恢复
            Application.LoadLevel("Game");
        else
            Application.LoadLevel("Menu");
    }
}
