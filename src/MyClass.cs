/*
 * Shared static state and helpers for all the scenes. Sprite, audio and prefab arrays are loaded
 * from Resources folders when the class is first used. Board size, per-mode scores, goal numbers,
 * game state, mode and switches are read and written by the scene scripts. The class also offers
 * null-checked audio helpers and a random permutation builder.
 */
using UnityEngine;
using UnityEngine.UI;

//游戏状态
public enum GameState
{
    Load,//资源加载
    Playing,//游戏中
    Pause,//游戏暂停
    Defeat,//游戏失败（选关模式下是选关失败）
    Win//游戏胜利（选关模式下是选关胜利）
}



public class MyClass {
    //公共变量
    public static Sprite[] BlockSpriteResources = Resources.LoadAll<Sprite>("sprite");
    //公共数组，数组内逐个代表einstein等一系列方块图片
    public static AudioClip[] AudioResources = Resources.LoadAll<AudioClip>("audio");
    //公共数组，数组内逐个代表click等一系列音频图片
    public static GameObject[] FragementResources = Resources.LoadAll<GameObject>("fragement");
    //公共数组，数组内逐个代表拖尾预设体
    public static int row = 5;//游戏版图行数
    public static int colume = 5;//游戏版图列数
    /// <summary>
    /// Indexed by gameMode, which the shown scripts set or test as 0 to 3, so there is one slot per
    /// mode.
    /// </summary>
    public static int[] score = new int[4];//当前游戏得分
    public static int[] bestScore = new int[4];//历史游戏最高分
    public static int goalNumber = 12;//选关模式女神数字12
    public static int secondaryGoalNumer = 11;//选关模式依次递增女神数字11（失败显示）
    public static GameState gameState = GameState.Load;//默认读取游戏状态为资源加载
    public static int gameMode = 0;//默认游戏模式为经典模式
    public static bool isGuiding = false;//默认游戏处于非新手引导模式
    /// <summary>
    /// SaveController and MenuDataController persist this value. The restart, menu and play-again
    /// buttons reset it to 0.
    /// </summary>
    public static int autoSaveState = 0;//重玩读档记录，为0则无读档，1则由重开按键读档
    public static int firstPlay = 1; //判定是否第一次启动程序，为1则是第一次，否则
    public static bool soundEnable = true;//默认按钮音效打开
    public static bool musicEnable = true;//默认背景音乐打开
    public static bool secondaryMenuClickEnable = false;//默认弹出菜单无法被点击操作
    //静态方法

    public static void AudioPlay(AudioSource audio_source, bool enable)
    {
        // A null source or a disabled switch makes the call do nothing.
        if (audio_source != null && enable == true)
        {
            audio_source.Play();
        }
    }

    public static void AudioPlay(AudioSource audio_source, AudioClip audio_clip,bool enabled)
    {
        if (audio_source != null && enabled == true)
        {
            // PlayOneShot layers the clip over whatever the source is playing, so button clicks
            // don't interrupt the background music.
            audio_source.PlayOneShot(audio_clip);
        }
    }

    public static void AudioStop(AudioSource audio_source)
    {
        if (audio_source != null)
        {
            audio_source.Stop();
        }
    }


    //生成无重复随机数数组
    public static int[] CreatRandomArray(int m)
    {
        int rand;
        // flag[j] becomes 1 once value j has been used.
        int[] flag = new int[m];
        int[] number = new int[m];
        for (int i = 0; i < m; i++)
        {
            // rand picks a position among the m - i values still unused, and the inner loop walks
            // to that value. Example with m = 3: a draw of 1 takes value 1, a draw of 0 then takes
            // 0, and the last pass must take 2, giving [1, 0, 2].
            rand = Random.Range(0, m - i);
            // It starts at -1 so the first unused index brings it to 0.
            int count = -1;
            for (int j = 0; j < m; j++)
            {
                if (flag[j] == 0)
                {
                    count++;
                }
                if (count == rand)
                {
                    number[i] = j;
                    flag[j] = 1;
                    break;
                }
            }
        }
        // The result is a permutation of 0..m-1, and m = 0 gives an empty array.
        return number;
    }
}
