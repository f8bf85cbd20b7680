/*
 * Runs one round of a puzzle where groups of equal-valued blocks merge into one block that grows
 * by one. Start lays the grid out and drops it in. A same-value group marked by BlockSpreadSelect
 * is pulled onto a target block by SelectBlockMove. TargetBlockValueRefresh raises the target,
 * drops the other blocks into the gaps and spawns new blocks above. BlockEliminateEnd then commits
 * the grid, checks defeat, win and the secondary goal, and in mode 3 starts a shuffle animation
 * every 9 to 15 moves. State is shared through the static MyClass settings and three grids indexed
 * [column, row], and OnDisable writes scores, settings and block values to PlayerPrefs so a game
 * can be resumed.
 */
using System;//返回值：分钟和秒数
using UnityEngine;
using UnityEngine.UI;
using GoogleMobileAds.Api;
using ChartboostSDK;

/// <summary>
/// Instance is assigned in Awake, so other objects can reach the controller from their Start
/// onward; a second controller would overwrite it.
/// </summary>
public class GameController : MonoBehaviour {
    //单例模式
    public static GameController Instance;

    /// <summary>
    /// Indexed [column i, row j]; row 0 is the bottom row, since BlockFixedPosition grows upward
    /// with j. BlockEliminateEnd replaces its cells after each move.
    /// </summary>
    public GameObject[,] GameBlocks;//二维数组

    /// <summary>
    /// Working copy built by SelectBlockMove: blocks pulled into the target are set to null here,
    /// and TargetBlockValueRefresh refills the gaps before BlockEliminateEnd copies it back.
    /// </summary>
    GameObject[,] blankGameBlocks;
    /// <summary>
    /// Compacted grid built by TargetBlockValueRefresh: each surviving block sits at its lowered
    /// blockVerticalIndex, so nulls remain only at the top of each column.
    /// </summary>
    GameObject[,] adjustedGameBlocks;

    /// <summary>
    /// Fixed 5×5 start layout used whenever MyClass.isGuiding is set, read as guideBlockValue[i,
    /// j], so the first index is the column.
    /// </summary>
    public int[,] guideBlockValue = new int[,]{{1,3,1,2,1},
                                               {3,1,1,1,2},
                                               {3,2,1,2,2},
                                               {1,2,2,3,3},
                                               {4,3,1,3,3}};//引导模式下的初始块值
   
    /// <summary>
    /// Mirror of every block value, written to PlayerPrefs in OnDisable under the key
    /// "autoSaveBlockValue" + i + "-" + j and read back in Start when resuming.
    /// </summary>
    public int[,] autoSaveBlockValue; 
  
    /// <summary>
    /// Layout positions base + 140 × (i, j). Tweens target 0.01 × this value, so a change of
    /// spacing must keep both in step.
    /// </summary>
    public Vector3[,] BlockFixedPosition;//方块固定坐标位置

    public Vector3 baseBlockPosition;//初始块的坐标

    public GameObject blockPrefab;//方块预制体

    /// <summary>
    /// Seconds left in mode 1: 300 on a new game or restored on resume, counted down in Update only
    /// while arcadeTimerStart is true.
    /// </summary>
    public float arcadeTotalTime;//街机模式倒数时间
    /// <summary>
    /// Seconds for mode 2: 3 on a new game or restored on resume; Update only decrements it while
    /// flashTimerStart is true.
    /// </summary>
    public float flashTotalTime;//闪速模式倒数时间

    /// <summary>
    /// BlockSpreadSelect matches neighbours against this value; CleanBlockSelectedState resets it
    /// to 0.
    /// </summary>
    public int currentSelectedValue;//当前选中的动物值
    /// <summary>
    /// Refreshed after every move by GetAdjustedMaxBlockValue. It picks the odds for new blocks and
    /// drives the win test and the secondary goal.
    /// </summary>
    public int currentMaxValue;//当前方块中最大的动物
    /// <summary>
    /// Counts down from the maximum value during the end-of-game chain in BlockShake, which stops
    /// at 0.
    /// </summary>
    public int currentShakeValue;//当前结束游戏时需要晃动的动物

    public bool arcadeTimerStart;//街机模式倒数时间开始
    public bool flashTimerStart;//闪速模式倒数时间开始

    public bool initMoving;//是否在初始化移动
    public bool refreshMoving;//是否在刷新移动
    /// <summary>
    /// True from SelectBlockMove until BlockEliminateEnd; the arcade timeout in Update waits while
    /// it is set.
    /// </summary>
    public bool selectedMoving;//是否在选中移动
    /// <summary>
    /// Indexed by block value and sized goalNumber + 1 in Start, so index goalNumber is valid.
    /// BlockShake sets an entry to true when that value is on the board.
    /// </summary>
    public bool[] overBlockShaking;//游戏数字块中包含的块数字判断

    /// <summary>
    /// Cleared during move and refresh animations, on pause, and on win or defeat.
    /// </summary>
    public bool blockClickEnable;//方块是否可点击
    /// <summary>
    /// Set once the secondary goal fires, so SecondaryGoalCompleted runs at most once per
    /// controller.
    /// </summary>
    public bool secondaryGoalNumCompleted;//第二目标是否完成
    public bool guidePanelClickEnable;

    /// <summary>
    /// Set to 1 by GameWin or GameDefeat when the mode's score beats its best score.
    /// </summary>
    public int recordState;//记录状态（0未记录；1有记录）

    /// <summary>
    /// Cursor for the staggered drop in InitBlockMove: Hindex steps from 0 to row − 1, then wraps
    /// while Vindex advances.
    /// </summary>
    public int initBlockMoveHindex;//初始化此刻移动对应的列顺序
    public int initBlockMoveVindex;//初始化此刻移动对应的行顺序
    public int initBlockMoveCount;//初始化块移动计数

    /// <summary>
    /// Cursor for RefreshBlockMove: BlockEliminateEnd sets it to colume − 1 and row − 1, and the
    /// walk counts down to 0.
    /// </summary>
    int refreshBlockMoveHindex;//刷新此刻移动对应的行顺序
    int refreshBlockMoveVindex;//刷新此刻移动对应的列顺序
    public int refreshBlockMoveCount;//刷新块移动计数

    /// <summary>
    /// The cell the selected group collapses into; TargetBlockValueRefresh reads it after the
    /// delay.
    /// </summary>
    public int targetBlockHindex;//选择的目标块行顺序
    public int targetBlockVindex;//选择的目标块列顺序

    /// <summary>
    /// Value pool built by CreatRandomBlockValue: one 4, then 1 to 8 threes, and 1 or 2 in every
    /// other slot.
    /// </summary>
    int[] blockRandomValue;//初始化块值的取随机数值数组
    /// <summary>
    /// Cell (i, j) takes blockRandomValue[blockRandomIndex[j × colume + i]].
    /// </summary>
    int[] blockRandomIndex;//初始化块值的取随机数值后的序列数组
    /// <summary>
    /// Allocated only in Start for mode 3. BlockRefresh uses it to flatten the grid before
    /// shuffling.
    /// </summary>
    int[] refreshBlockRandomValue;//刷新块值的取随机数值数组
    int[] refreshBlockRandomIndex;//刷新块值的取随机数值后的序列数组

    public int guideAnimStep;//指导动画切换标记

    /// <summary>
    /// Moves since the last mode 3 shuffle; BlockEliminateEnd increments it and compares it with
    /// stepNumToNext.
    /// </summary>
    public int stepNumFromLast;//从上一个刷新状态到当前操作的步数
    /// <summary>
    /// Drawn with Random.Range(9, 16), so there are 9 to 15 moves between shuffles.
    /// </summary>
    public int stepNumToNext;//到下一个刷新状态的步数

    /// <summary>
    /// Adds 0.15 s for each distinct value GetResultDelayTime finds, and the result panel waits 0.3
    /// s plus this sum. It is reset only in Start.
    /// </summary>
    float resultDelayTime;//显示结果时的延迟时间

    //相关预制体
    public GameObject DefeatImage;//游戏失败界面
    public GameObject WinImage;//游戏胜利界面
    public GameObject ElevenImage;//11暂停界面
    public GameObject PauseImage;//菜单暂停界面
    public GameObject ClockImage;//时钟图片
    public GameObject TextInformationImage;
    public GameObject FlashInterfaceImage;//闪速界面
  
    public GameObject GuideInformationImage;
    public GameObject GuidePanel;

    public GameObject RefreshInformationImage;//刷新信息界面

    public GameObject BackgroundPlayer;//背景音乐播放器

    public GameObject DefeatParticle;//游戏失败粒子特效

    public GameObject Combine11ParticlePrefab;//合成11的粒子特效
    public GameObject Combine12ParticlePrefab;//合成12的粒子特效

    GameObject uiCanvas;

	/// <summary>
	/// Sets Instance before any Start runs; when a saved game is being resumed, the background
	/// music also starts here.
	/// </summary>
	void Awake () {
        Application.targetFrameRate = 60;
        Instance = this;

        if (MyClass.autoSaveState == 1)
        {
            MyClass.AudioPlay(GameObject.Find("BackGroundPlayer").audio,MyClass.musicEnable);
        }
	}

    void Start()
    {
        // Starts the TalkingData analytics session that OnDisable stops.
        TalkingDataPlugin.SessionStarted("YOUR_TALKINGDATA_APP_ID", "AppCPI");

        // Requests a banner ad at the bottom of the screen.
        RequestBanner();
        
        MyClass.gameState = GameState.Playing;//游戏状态初始化

        if (MyClass.isGuiding)//强制开启引导时，切换当前模式为任务模式
            MyClass.gameMode = 0;

        //根据模式初始化界面相应信息
        
        if (MyClass.gameMode == 0 || MyClass.gameMode == 3)
        {
            // Modes 0 and 3 show no timer UI; while guiding, the guide panel replaces the text
            // panel.
            ClockImage.SetActive(false);
            FlashInterfaceImage.SetActive(false);

            if (MyClass.isGuiding)//如果开启了引导，则进行相应内容的切换
            {
                TextInformationImage.SetActive(false);
                GuideInformationImage.SetActive(true);
            }
            else
            {
                TextInformationImage.SetActive(true);
                GuideInformationImage.SetActive(false);
            }

        }

        if (MyClass.gameMode == 1)
        {
            TextInformationImage.SetActive(false);
            FlashInterfaceImage.SetActive(false);
            ClockImage.SetActive(true);

            // autoSaveState 1 means the previous game is being resumed, so the remaining time is
            // restored, with 300 as the fallback.
            if (MyClass.autoSaveState == 0)
                arcadeTotalTime = 300f;

            if (MyClass.autoSaveState == 1)
                arcadeTotalTime = PlayerPrefs.GetFloat("arcadeTotalTime",300);
            
            arcadeTimerStart = false;
        }

        if (MyClass.gameMode == 2)
        {
            TextInformationImage.SetActive(false); 
            ClockImage.SetActive(false);
            FlashInterfaceImage.SetActive(true);

            if (MyClass.autoSaveState == 0)
                flashTotalTime = 3f;

            if (MyClass.autoSaveState == 1)
                flashTotalTime = PlayerPrefs.GetFloat("flashTotalTime", 3);

            flashTimerStart = false;
        }

        if (MyClass.gameMode == 3)
        {
            stepNumFromLast = 0;//步数初始化
            stepNumToNext = UnityEngine.Random.Range(9, 16);//刷新步数区间为[9,15]

            // Only mode 3 allocates the shuffle buffers, so BlockRefresh depends on mode 3.
            refreshBlockRandomValue = new int[MyClass.row * MyClass.colume];
            refreshBlockRandomIndex = new int[MyClass.row * MyClass.colume];
        }

        overBlockShaking = new bool[MyClass.goalNumber + 1];//通过目标过关数初始化记录游戏中数字的判断数组

        resultDelayTime = 0;

        // A resumed game keeps its mode's score; a new game starts from 0.
        if (MyClass.autoSaveState == 0)
            MyClass.score[MyClass.gameMode] = 0;

        uiCanvas = GameObject.Find("UI_Canvas");

        BackgroundPlayer = GameObject.Find("BackGroundPlayer");

        // The random pool is always built, but only new, non-guided games read it when creating
        // blocks.
        CreatRandomBlockValue();//生成随机方块值，为游戏方块赋值

        GameBlocks = new GameObject[MyClass.row, MyClass.colume];
        BlockFixedPosition = new Vector3[MyClass.row, MyClass.colume];
        autoSaveBlockValue = new int[MyClass.row, MyClass.colume];

        if (MyClass.autoSaveState == 1)
        {
            for (int j = 0; j < MyClass.row; j++)//二维数组布局设置row行,clomn列，行对应y轴，列对应x轴
            {
                for (int i = 0; i < MyClass.colume; i++)
                {
                    autoSaveBlockValue[i, j] = blockRandomValue[blockRandomIndex[j * MyClass.colume + i]];
                }
            }
        }

        if (MyClass.autoSaveState == 1)
        {
            for (int j = 0; j < MyClass.row; j++)//二维数组布局设置row行,clomn列，行对应y轴，列对应x轴
            {
                for (int i = 0; i < MyClass.colume; i++)
                {
                    // Each value is restored from PlayerPrefs, and a missing key gives 1.
                    autoSaveBlockValue[i, j] = PlayerPrefs.GetInt("autoSaveBlockValue" + i + "-" + j,1);
                }
            }
        }

        //游戏初始化生成
        
        for (int j = MyClass.row - 1; j >= 0; j--)//二维数组布局设置row行,clomn列，行对应y轴，列对应x轴
        {
            // Blocks are created top row first, left to right. This fixes their sibling order
            // under the canvas, so lower rows, created later, draw above upper ones. The
            // horizontal and vertical indices set at the end of this loop must match the cell,
            // because TargetBlockValueRefresh compacts columns by blockVerticalIndex.
            for (int i = 0; i < MyClass.colume; i++)
            {
                // Example: cell (2, 3) sits at base + (280, 420, 0).
                BlockFixedPosition[i, j] = baseBlockPosition + 140 * new Vector3(i, j, 0);

                // Each block spawns 1200 units above its slot, and InitBlockMove later slides it
                // down. Parenting with worldPositionStays false keeps these values as coordinates
                // local to the canvas.
                GameBlocks[i, j] = Instantiate(blockPrefab, BlockFixedPosition[i, j] + 1200 * Vector3.up, Quaternion.identity) as GameObject;//定位于正上方渐渐落下

                //设置父物体，对应的Canvas定位
                GameBlocks[i, j].transform.SetParent(uiCanvas.transform,false);//新生成物体添加新的父物体

                //blockValue赋值
                if (MyClass.autoSaveState == 0)//初次开启游戏时,给游戏数字块序列赋值
                {
                    if (MyClass.isGuiding)//引导模式下，按照引导二维数据进行初始化赋值
                        GameBlocks[i, j].GetComponent<Block>().blockValue = guideBlockValue[i, j];
                    else
                    {
                        GameBlocks[i, j].GetComponent<Block>().blockValue = blockRandomValue[blockRandomIndex[j * MyClass.colume + i]];//使用随机数组赋值blockValue属性
                        // Only non-guided new games fill the save mirror here; OnDisable saves
                        // nothing while guiding.
                        autoSaveBlockValue[i, j] = GameBlocks[i, j].GetComponent<Block>().blockValue;//使用第一次生成的方块信息给自动存档块赋值
                    }
                }
                else//从主菜单重新进入上次退出的界面，游戏数值被初始化
                {
                    if (MyClass.isGuiding)//如果在开启引导状态，首次进入游戏时，使用引导二维数据初始化
                        GameBlocks[i, j].GetComponent<Block>().blockValue = guideBlockValue[i, j];
                    else
                        GameBlocks[i, j].GetComponent<Block>().blockValue = autoSaveBlockValue[i, j];
                }

                //blockHorizontalIndex
                GameBlocks[i, j].GetComponent<Block>().blockHorizontalIndex = i;
                //blockVerticalIndex
                GameBlocks[i, j].GetComponent<Block>().blockVerticalIndex = j;

                
            }
        }
        initBlockMoveHindex = 0;
        initBlockMoveVindex = 0;
        initBlockMoveCount = 0;
        // The drop animation starts at cell (0, 0).
        initMoving = true;
        InitBlockMove();

        if (MyClass.autoSaveState == 1 && !MyClass.isGuiding)//开启自动保存机制，并且没有执行引导时，将暂停界面下移
        {
            // Resumed, non-guided games open paused: after 0.5 s the pause panel slides down.
            Invoke("AutoSavePauseImageDown", 0.5f);
        }
    }

    void Update()
    {
        //街机模式倒计时
        if (MyClass.gameState == GameState.Playing && MyClass.gameMode == 1)
        {
            if (arcadeTimerStart)
                arcadeTotalTime -= Time.deltaTime;

            // Time is truncated to whole seconds: 125.7 s shows as 2 minutes and "05" seconds.
            TimeSpan t = new TimeSpan(0, 0, (int)arcadeTotalTime);

            ClockImage.transform.GetChild(0).GetComponent<Text>().text = t.Minutes.ToString();
            ClockImage.transform.GetChild(1).GetComponent<Text>().text = t.Seconds.ToString("00");

            //倒计时在0.5秒时结束，防止倒计时为0时与游戏块的选中移动冲突
            if (arcadeTotalTime <= 0.5f && !selectedMoving)
            {
                // currentMaxValue is recomputed from the live grid, so the shake chain and result
                // delay start from the true maximum. GameDefeat sets the state to Defeat, so this
                // branch does not fire again next frame.
                GetMaxBlockValue();
                GameDefeat();
            }
        }

        //闪速模式倒计时
        if (MyClass.gameState == GameState.Playing && MyClass.gameMode == 2 && flashTimerStart)
        {
            // This method only counts the flash time down; nothing here ends the game when it
            // reaches zero.
            flashTotalTime -= Time.deltaTime;
        }

        // The guide panel's visibility follows MyClass.isGuiding every frame.
        GuidePanel.SetActive(MyClass.isGuiding);

    }

    void OnDisable()
    {
        //引导模式下不存储游戏数据，只存储首次游戏状态
        if (!MyClass.isGuiding)
        {
            // Scores and best scores are saved for every index of bestScore, so score needs at
            // least as many entries.
            for (int i = 0; i < MyClass.bestScore.Length; i++)//分数存储
            {
                PlayerPrefs.SetInt("bestScore" + i, MyClass.bestScore[i]);
                PlayerPrefs.SetInt("score" + i, MyClass.score[i]);
            }
            //游戏设置状态数据存储
            if (MyClass.soundEnable)
                PlayerPrefs.SetInt("soundEnable", 1);
            else
                PlayerPrefs.SetInt("soundEnable", 0);

            if (MyClass.musicEnable)
                PlayerPrefs.SetInt("musicEnable", 1);
            else
                PlayerPrefs.SetInt("musicEnable", 0);

            //游戏数值存储
            PlayerPrefs.SetInt("autoSaveState", MyClass.autoSaveState);
            PlayerPrefs.SetInt("gameMode", MyClass.gameMode);

            //游戏数值修改存储
            for (int j = 0; j < MyClass.row; j++)//二维数组布局设置row行,clomn列，行对应y轴，列对应x轴
            {
                for (int i = 0; i < MyClass.colume; i++)
                {
                    // Uses the same key format that Start reads, so the two must change together.
                    PlayerPrefs.SetInt("autoSaveBlockValue" + i + "-" + j, autoSaveBlockValue[i, j]);
                }
            }

            //街机模式存储剩余秒数
            if (MyClass.gameMode == 1)
            {
               
                PlayerPrefs.SetFloat("arcadeTotalTime",arcadeTotalTime);
            }

            //闪速模式存储剩余秒数
            if (MyClass.gameMode == 2)
            {
               
                PlayerPrefs.SetFloat("flashTotalTime",flashTotalTime);
            }

         
        }

        // firstPlay is saved even while guiding, unlike the other values.
        PlayerPrefs.SetInt("firstPlay", MyClass.firstPlay);

        TalkingDataPlugin.SessionStoped(); 
    }

    /// <summary>
    /// 调整方块列表里game object的渲染顺序
    /// </summary>
    public void BlockRendererOrderAdjust()
    {      
        // Re-parents each block of blankGameBlocks in creation order, top row first and left to
        // right, so draw order matches the first layout again after SelectBlockMove re-parented
        // some blocks. Every cell of blankGameBlocks must be filled.
        for (int j = MyClass.row - 1; j >= 0; j--)//二维数组布局设置row行,clomn列，行对应y轴，列对应x轴，从左下到右上的顺序排列
        {
            for (int i = 0; i < MyClass.colume; i++)
            {
                blankGameBlocks[i, j].transform.SetParent(uiCanvas.transform, false);//设置父物体
            }
        }     
    }

    /// <summary>
    /// 初始化块移动
    /// </summary>
    public void InitBlockMove()
    {
        // Slides the current block to 0.01 × its fixed position over 0.4 s. On completion iTween
        // sends the InitBlockMoveEnd message, by default to the moved block.
        iTween.MoveTo(GameBlocks[initBlockMoveHindex, initBlockMoveVindex], iTween.Hash("position", 0.01f * BlockFixedPosition[initBlockMoveHindex, initBlockMoveVindex],
                                                                               "time", 0.4f,
                                                                               "easetype", iTween.EaseType.easeOutQuint,
                                                                               "oncomplete", "InitBlockMoveEnd"));//块向下移动,移动结束后调用InitBlockMoveEnd方法

        // On a 5×5 grid the walk is (0,0), (1,0) … (4,0), then (0,1) … (4,4), for 25 tweens.
        if (initBlockMoveHindex < MyClass.row - 1)
        {
            initBlockMoveHindex++;//行顺序增加
        }
        else
        {
            initBlockMoveHindex = 0;

            initBlockMoveVindex++;//移动到每一排的最后一个，让下一排的第一个移动
        }

        // The walk stops when Vindex reaches colume. Otherwise the next block starts 0.02 s later,
        // so on 5×5 the last tween starts about 0.48 s in.
        if (initBlockMoveHindex < MyClass.row && initBlockMoveVindex < MyClass.colume)
        {
            Invoke("InitBlockMove", 0.02f);//0.02秒后再次调用此方法
        }
    }

    /// <summary>
    /// 刷新块移动
    /// </summary>
    public void RefreshBlockMove()
    {
        // Sends the block to a point 12 world units above its resting position over 0.4 s;
        // RefreshBlockMoveEnd is sent on completion.
        iTween.MoveTo(GameBlocks[refreshBlockMoveHindex, refreshBlockMoveVindex], iTween.Hash("position", 0.01f * BlockFixedPosition[refreshBlockMoveHindex, refreshBlockMoveVindex] + 12 * Vector3.up,
                                                                               "time", 0.4f,
                                                                               "easetype", iTween.EaseType.easeOutQuint,
                                                                               "oncomplete", "RefreshBlockMoveEnd"));//这样块的位置可以抖动，先向上移动再返回到目标点

        // Walks backward from (colume − 1, row − 1). Hindex counts down and wraps to colume − 1
        // while Vindex drops by one, and the walk ends when Vindex goes below 0.
        if (refreshBlockMoveHindex > 0)
        {
            refreshBlockMoveHindex--;//行顺序减少
        }
        else
        {
            refreshBlockMoveHindex = MyClass.colume - 1;

            refreshBlockMoveVindex--;//移动到每一排的最后一个，让下一排的第一个移动
        }

        if (refreshBlockMoveHindex >= 0 && refreshBlockMoveVindex >= 0)
        {
            Invoke("RefreshBlockMove", 0.02f);//0.02秒后再次调用此方法
        }
    }
    /// <summary>
    /// 获得当前游戏场景方块中blockValue最大值
    /// </summary>
    public void GetMaxBlockValue()
    {
        // Starts at 0, so an all-null grid reports 0; null cells are skipped.
        int maxBlockValue = 0;

        for (int j = 0; j < MyClass.row; j++)//二维数组布局设置row行,clomn列，行对应y轴，列对应x轴
        {
            for (int i = 0; i < MyClass.colume; i++)
            {
                if (GameBlocks[i, j] != null)
                    if (GameBlocks[i, j].GetComponent<Block>().blockValue > maxBlockValue)
                        maxBlockValue = GameBlocks[i, j].GetComponent<Block>().blockValue;
            }
        }

        currentMaxValue = maxBlockValue;
    }
    /// <summary>
    /// 获得当前移动完成后游戏场景方块中blockValue最大值
    /// </summary>
    public void GetAdjustedMaxBlockValue()
    {
        // Scans the compacted grid. It runs before new blocks spawn, so new blocks never raise the
        // maximum that picks their own odds.
        int maxBlockValue = 0;

        for (int j = 0; j < MyClass.row; j++)//二维数组布局设置row行,clomn列，行对应y轴，列对应x轴
        {
            for (int i = 0; i < MyClass.colume; i++)
            {
                if (adjustedGameBlocks[i, j] != null)
                    if (adjustedGameBlocks[i, j].GetComponent<Block>().blockValue > maxBlockValue)
                        maxBlockValue = adjustedGameBlocks[i, j].GetComponent<Block>().blockValue;
            }
        }

        currentMaxValue = maxBlockValue;
    }

    /// <summary>
    /// 生成随机方块值
    /// </summary>
    public void CreatRandomBlockValue()
    {
        int index = 0;
        int randomNum = 0;

        blockRandomValue = new int[MyClass.row * MyClass.colume];
        blockRandomIndex = new int[MyClass.row * MyClass.colume];

        //创建随机数组
        blockRandomValue[0] = 4;
        // Integer Random.Range excludes the upper bound, so 1 to 8 threes follow the single 4 in
        // slot 0. Example on 25 cells with randomNum 5: slot 0 is 4, slots 1–5 are 3, and slots
        // 6–24 are 1 or 2.
        randomNum = UnityEngine.Random.Range(1, 9);
        for (index = 1; index < randomNum + 1; index++)
            blockRandomValue[index] = 3;
        for (index = randomNum + 1; index < MyClass.row * MyClass.colume; index++)
            blockRandomValue[index] = UnityEngine.Random.Range(1, 3);

        //创建随机数组后的随机序列
        blockRandomIndex = MyClass.CreatRandomArray(MyClass.row * MyClass.colume);
    }
    /// <summary>
    /// 游戏块刷新方法
    /// </summary>
    public void BlockRefresh()
    {
        int i = 0;
        int j = 0;

        //当前游戏块值序列的二维数组转一维数组，并确定随机序列
        for (j = 0; j < MyClass.row; j++)
        {
            for (i = 0; i < MyClass.colume; i++)
            {
                // Flattens row by row: cell (i, j) goes to j × colume + i, the same order used
                // when reading back.
                refreshBlockRandomValue[j * MyClass.colume + i] = GameBlocks[i, j].GetComponent<Block>().blockValue;
            }
        }
        refreshBlockRandomIndex = MyClass.CreatRandomArray(MyClass.row * MyClass.colume);

        //将打乱后的游戏块值赋值给游戏块
        for (j = 0; j < MyClass.row; j++)
        {
            for (i = 0; i < MyClass.colume; i++)
            {
                // Each cell takes the pooled value at its shuffled index.
                GameBlocks[i, j].GetComponent<Block>().blockValue = refreshBlockRandomValue[refreshBlockRandomIndex[j * MyClass.colume + i]];
            }
        }

        // If the shuffled grid has no move left, every cell gets its own flattened value back, so
        // the grid is unchanged.
        if (GameDefeatJudgement())//如果此时判断失败，则使用原来的值
        {
            for (j = 0; j < MyClass.row; j++)
            {
                for (i = 0; i < MyClass.colume; i++)
                {
                    GameBlocks[i, j].GetComponent<Block>().blockValue = refreshBlockRandomValue[j * MyClass.colume + i];
                }
            }
        }

    }

    /// <summary>
    ///方块扩散选择方法 
    /// </summary>
    /// <param name="m"></param>
    /// <param name="n"></param>
    public void BlockSpreadSelect(int m, int n)
    {

        // Bounds checks come first and && short-circuits, so edge cells never index outside the
        // grid. A neighbour qualifies when it holds currentSelectedValue and is still unselected
        // (state 0); all four flags are computed before any recursion.
        bool spreadUp = n < MyClass.row - 1 && currentSelectedValue == GameBlocks[m, n + 1].GetComponent<Block>().blockValue && GameBlocks[m, n + 1].GetComponent<Block>().blockSelectedState == 0;
        bool spreadDown = n > 0 && currentSelectedValue == GameBlocks[m, n - 1].GetComponent<Block>().blockValue && GameBlocks[m, n - 1].GetComponent<Block>().blockSelectedState == 0;
        bool spreadLeft = m > 0 && currentSelectedValue == GameBlocks[m - 1, n].GetComponent<Block>().blockValue && GameBlocks[m - 1, n].GetComponent<Block>().blockSelectedState == 0;
        bool spreadRight = m < MyClass.colume - 1 && currentSelectedValue == GameBlocks[m + 1, n].GetComponent<Block>().blockValue && GameBlocks[m + 1, n].GetComponent<Block>().blockSelectedState == 0;

        // Depth-first flood fill: each qualifying neighbour is marked 1 before recursing, so
        // deeper calls skip it and the fill ends. The starting cell is not marked here. Example:
        // from (0,0) with value 2, a 2 at (0,1) is marked, and the fill continues from it to a 2
        // at (1,1).
        if (spreadUp)//自下而上递归进行查询
        {
            int up = n + 1;

            GameBlocks[m, up].GetComponent<Block>().blockSelectedState = 1;

            BlockSpreadSelect(m, up);

        }

        if (spreadDown)
        {
            int down = n - 1;

            GameBlocks[m, down].GetComponent<Block>().blockSelectedState = 1;

            BlockSpreadSelect(m, down);

        }

        if (spreadLeft)
        {
            int left = m - 1;

            GameBlocks[left, n].GetComponent<Block>().blockSelectedState = 1;

            BlockSpreadSelect(left, n);

        }

        if (spreadRight)
        {
            int right = m + 1;

            GameBlocks[right, n].GetComponent<Block>().blockSelectedState = 1;

            BlockSpreadSelect(right, n);
        }

    }

    /// <summary>
    /// 清除方块的选中状态
    /// </summary>
    public void CleanBlockSelectedState()
    {
        for (int j = 0; j < MyClass.row; j++)//二维数组布局设置row行,clomn列，行对应y轴，列对应x轴
        {
            for (int i = 0; i < MyClass.colume; i++)
            {
                // Every cell must be filled, so this runs only on the committed grid.
                GameBlocks[i, j].GetComponent<Block>().blockSelectedState = 0;
            }
        }
        currentSelectedValue = 0;//当前选中值也置0
    }

    /// <summary>
    /// 选中移动，头结点确认，当选中移动时，改变当前方块中所有块的父物体，让选中的方块块位于最上层，选中的块向头结点的位置移动
    /// </summary>
    /// <param name="i"></param>
    /// <param name="j"></param>
    public void SelectBlockMove(int i, int j)
    {
        int m = 0;
        int n = 0;

        // Copies the committed grid so blocks can be nulled without touching GameBlocks before
        // BlockEliminateEnd.
        blankGameBlocks = new GameObject[MyClass.row, MyClass.colume];

        for (n = 0; n < MyClass.row; n++)
        {
            for (m = 0; m < MyClass.colume; m++)
            {
                blankGameBlocks[m, n] = GameBlocks[m, n];
            }
        }

        targetBlockHindex = i;
        targetBlockVindex = j;

        selectedMoving = true;

        blockClickEnable = false;//选中状态移动中不再可选中

        // Walks top row first, the creation order. Unselected blocks and the target are
        // re-parented to the canvas; other selected blocks are not.
        for (n = MyClass.row - 1; n >= 0; n--)
        {
            for (m = 0; m < MyClass.colume; m++)
            {
                //置于最顶层，不选中和目标方块处于父物体Canvas下
                if (GameBlocks[m, n].GetComponent<Block>().blockSelectedState == 0 || (i == m && j == n))
                    GameBlocks[m, n].transform.SetParent(uiCanvas.transform,false);

                if (GameBlocks[m, n].GetComponent<Block>().blockSelectedState == 1)
                {
                    // Every selected block except the target leaves the grid: its working slot
                    // becomes null, and it flies to the target in 0.2 s, with SelectBlockMoveEnd
                    // sent on completion.
                    if (i != m || j != n)//如果块不是目的块
                    {
                        //移动前，令选中块的数组项为空
                        blankGameBlocks[m, n] = null;

                        //部分选中时（除数值最大块），移动速度较快
                        iTween.MoveTo(GameBlocks[m, n], iTween.Hash("position", 0.01f * BlockFixedPosition[i, j],
                                                                           "time", 0.2f,
                                                                           "easetype", iTween.EaseType.easeOutQuint,
                                                                           "oncomplete", "SelectBlockMoveEnd"));

                    }
                }
            }
        }

        //移动完成后，0.25秒后刷新目标块的blockvalue值
        Invoke("TargetBlockValueRefresh", 0.25f);

    }

    /// <summary>
    /// Runs 0.25 s after SelectBlockMove, just after the 0.2 s flight. It raises the target,
    /// compacts each column, spawns replacements and tweens all blocks home, then schedules
    /// BlockEliminateEnd 0.35 s later.
    /// </summary>
    public void TargetBlockValueRefresh()
    {
        int i = 0;
        int j = 0;
        int m = 0;

        //目的块加一
        blankGameBlocks[targetBlockHindex, targetBlockVindex].GetComponent<Block>().blockValue++;
        // The target leaves the selection and snaps to its own slot.
        blankGameBlocks[targetBlockHindex, targetBlockVindex].GetComponent<Block>().blockSelectedState = 0;
        blankGameBlocks[targetBlockHindex, targetBlockVindex].transform.position = 0.01f * BlockFixedPosition[targetBlockHindex, targetBlockVindex];

        //每列判断：扫描该列，如果遇到空值，垂直坐标减一
        for (i = 0; i < MyClass.colume; i++)
        {
            // Each null below a block lowers its blockVerticalIndex by one, so a block drops by
            // the number of gaps beneath it. Example in one column with nulls at rows 1 and 3: the
            // block at row 2 moves to 1, and the block at row 4 moves to 2.
            for (j = 0; j < MyClass.row; j++)
            {
                if (blankGameBlocks[i, j] == null)
                {
                    for (m = j + 1; m < MyClass.row; m++)
                    {
                        if (blankGameBlocks[i, m] != null)//防止遇到空块，使用!=
                            blankGameBlocks[i, m].GetComponent<Block>().blockVerticalIndex--;
                    }
                }
            }
        }

        adjustedGameBlocks = new GameObject[MyClass.row, MyClass.colume];

        //整理数组项，使之不为空
        for (j = 0; j < MyClass.row; j++)
        {
            // Places each surviving block at its new row; this needs blockVerticalIndex to have
            // equalled its old row j.
            for (i = 0; i < MyClass.colume; i++)
            {
                if (blankGameBlocks[i, j] != null)
                    adjustedGameBlocks[i, blankGameBlocks[i, j].GetComponent<Block>().blockVerticalIndex] = blankGameBlocks[i, j];
            }
        }

        //获取当前游戏块中的最大值，使用整理后的数组进行计算
        GetAdjustedMaxBlockValue();

        //为空的相应位置，在其正上方生成新的块，并按几率赋值
        for (j = 0; j < MyClass.row; j++)
        {
            // After compaction the gaps are the top cells of each column, so new blocks start 1200
            // units above those slots and fall in.
            for (i = 0; i < MyClass.colume; i++)
            {
                blankGameBlocks[i, j] = adjustedGameBlocks[i, j];

                if (blankGameBlocks[i, j] == null)//产生新的块
                {
                    blankGameBlocks[i, j] = Instantiate(blockPrefab, BlockFixedPosition[i, j] + 1200 * Vector3.up, Quaternion.identity) as GameObject;
                    
                    blankGameBlocks[i, j].transform.SetParent(uiCanvas.transform, false);
                    blankGameBlocks[i, j].GetComponent<Block>().blockValue = CalculateNewBlockValue();//按照一定几率生成

                    blankGameBlocks[i, j].GetComponent<Block>().blockHorizontalIndex = i;
                    // The new block's indices match its slot, so the next compaction starts from
                    // correct rows.
                    blankGameBlocks[i, j].GetComponent<Block>().blockVerticalIndex = j;
                }
            }
        }

        //父物体修改后会导致渲染顺序的改变，因此需要在调用前将其渲染顺序调整回来
        BlockRendererOrderAdjust();
        
        //此时方块的状态，全都移动回到其目的位置
        for (j = 0; j < MyClass.row; j++)
        {
            for (i = 0; i < MyClass.colume; i++)
            {
                // Every block, old or new, tweens to its slot in 0.2 s; blocks already in place
                // barely move.
                iTween.MoveTo(blankGameBlocks[i, j], iTween.Hash("position", 0.01f * BlockFixedPosition[i, j],
                                                                     "time", 0.2f,
                                                                     "easetype", iTween.EaseType.easeOutQuint));
            }
        }

        //方块刷新0.35秒后，结束本次消除
        Invoke("BlockEliminateEnd", 0.35f);
    }

    /// <summary>
    /// Commits the move by copying the working grid into GameBlocks and the save mirror and
    /// re-enabling clicks. It then runs the end-of-game, secondary-goal and shuffle checks in that
    /// order.
    /// </summary>
    public void BlockEliminateEnd()
    {
        //当父物体修改后，修饰菜单容器重新置于其父物体Canvas下
        GameObject.Find("MenuCanvas").transform.SetParent(GameObject.Find("UI_Canvas").transform);


        //数组项修改
        for (int j = 0; j < MyClass.row; j++)
        {
            for (int i = 0; i < MyClass.colume; i++)
            {
                autoSaveBlockValue[i, j] = blankGameBlocks[i, j].GetComponent<Block>().blockValue;//数组值修改

                // From here on GameBlocks holds the new grid that the checks below read.
                GameBlocks[i, j] = blankGameBlocks[i, j];
            }
        }

        

        //刷新计步
        if (MyClass.gameMode == 3)
            stepNumFromLast += 1;


       


        selectedMoving = false;

        blockClickEnable = true;

        //判断游戏是否失败
        if (GameDefeatJudgement() && !GameWinJudgement())
        {
            // A board with no move left loses only while the goal is unreached. The win check runs
            // separately, so reaching the goal on a stuck board still wins.
            GameDefeat();
        }

        //判断游戏是否胜利
        if (GameWinJudgement())
        {
            GameWin();
        }

        //判断是否达成指定的副目标
        if (!secondaryGoalNumCompleted)//当副目标没有完成时
        {
            //判断是否达到副目标
            if (currentMaxValue == MyClass.secondaryGoalNumer && MyClass.gameState == GameState.Playing)
            {
                // Fires only when the maximum equals secondaryGoalNumer exactly and the state is
                // still Playing, so a win or defeat above suppresses it.
                SecondaryGoalCompleted();

                //防止多次执行SecondaryGoalCompleted方法
                secondaryGoalNumCompleted = true;
            }
        }

        //块随机刷新模式中块刷新
        if (MyClass.gameMode == 3 && stepNumFromLast == stepNumToNext && MyClass.gameState == GameState.Playing)
        {
            //刷新步数清零
            stepNumFromLast = 0;

            //下次重新生成刷新步数
            stepNumToNext = UnityEngine.Random.Range(9, 16);

            //块刷新效果
            refreshBlockMoveHindex = MyClass.colume - 1;//第0行块的移动循序
            // The shuffle walk starts at the last cell, and RefreshBlockMove counts down from
            // there.
            refreshBlockMoveVindex = MyClass.row - 1;//第0列块的移动循序
            refreshBlockMoveCount = 0;
            // Input stays blocked for the whole refresh.
            blockClickEnable = false;
            refreshMoving = true;
            RefreshInformationImage.SetActive(true);
            // The refresh notice shows for 2 s before the staggered movement starts.
            Invoke("RefreshBlockMove", 2);//等待2s后，进行刷新块移动动画

        }
    }

    /// <summary>
    /// 计算当前场景区间内，产生某一个值的几率
    /// </summary>
    public int CalculateNewBlockValue()
    {
        int random = 0;
        int blockValueForNew = 0;

        // A uniform integer from 0 to 99; every case splits it into bands covering all 100 values.
        // Example with maximum 7: a roll of 75 falls in 70–89 and gives 4.
        random = UnityEngine.Random.Range(0, 100);

        // In every listed case the new value stays below the current maximum: at most 3 for a
        // maximum of 4, at most 4 for 5 and 6, and up to 7 for 11 and 12.
        switch (currentMaxValue)
        {
            case 4:
                {
                    if (random < 40)
                        blockValueForNew = 1;
                    else if (random >= 40 && random < 70)
                        blockValueForNew = 2;
                    else if (random >= 70 && random < 100)
                        blockValueForNew = 3;
                }
                break;

            case 5:
                {
                    if (random < 40)
                        blockValueForNew = 1;
                    else if (random >= 40 && random < 70)
                        blockValueForNew = 2;
                    else if (random >= 70 && random < 90)
                        blockValueForNew = 3;
                    else if (random >= 90 && random < 100)
                        blockValueForNew = 4;
                }
                break;

            case 6:
                {
                    if (random < 30)
                        blockValueForNew = 1;
                    else if (random >= 30 && random < 55)
                        blockValueForNew = 2;
                    else if (random >= 55 && random < 85)
                        blockValueForNew = 3;
                    else if (random >= 85 && random < 100)
                        blockValueForNew = 4;
                }
                break;

            case 7:
                {
                    if (random < 20)
                        blockValueForNew = 1;
                    else if (random >= 20 && random < 40)
                        blockValueForNew = 2;
                    else if (random >= 40 && random < 70)
                        blockValueForNew = 3;
                    else if (random >= 70 && random < 90)
                        blockValueForNew = 4;
                    else if (random >= 90 && random < 100)
                        blockValueForNew = 5;
                }
                break;

            case 8:
                {
                    if (random < 10)
                        blockValueForNew = 1;
                    else if (random >= 10 && random < 30)
                        blockValueForNew = 2;
                    else if (random >= 30 && random < 60)
                        blockValueForNew = 3;
                    else if (random >= 60 && random < 80)
                        blockValueForNew = 4;
                    else if (random >= 80 && random < 100)
                        blockValueForNew = 5;
                }
                break;

            case 9:
                {
                    if (random < 10)
                        blockValueForNew = 1;
                    else if (random >= 10 && random < 30)
                        blockValueForNew = 2;
                    else if (random >= 30 && random < 50)
                        blockValueForNew = 3;
                    else if (random >= 50 && random < 70)
                        blockValueForNew = 4;
                    else if (random >= 70 && random < 90)
                        blockValueForNew = 5;
                    else if (random >= 90 && random < 100)
                        blockValueForNew = 6;
                }
                break;

            case 10:
                {
                    if (random < 10)
                        blockValueForNew = 1;
                    else if (random >= 10 && random < 20)
                        blockValueForNew = 2;
                    else if (random >= 20 && random < 40)
                        blockValueForNew = 3;
                    else if (random >= 40 && random < 60)
                        blockValueForNew = 4;
                    else if (random >= 60 && random < 80)
                        blockValueForNew = 5;
                    else if (random >= 80 && random < 100)
                        blockValueForNew = 6;
                }
                break;

            case 11:
            case 12:
                {
                    if (random < 5)
                        blockValueForNew = 1;
                    else if (random >= 5 && random < 10)
                        blockValueForNew = 2;
                    else if (random >= 10 && random < 20)
                        blockValueForNew = 3;
                    else if (random >= 20 && random < 40)
                        blockValueForNew = 4;
                    else if (random >= 40 && random < 60)
                        blockValueForNew = 5;
                    else if (random >= 60 && random < 80)
                        blockValueForNew = 6;
                    else if (random >= 80 && random < 100)
                        blockValueForNew = 7;
                }
                break;

            default:
                // Any other maximum, including values below 4 or above 12, always yields 4.
                blockValueForNew = 4;
                break;
        }

        return blockValueForNew;

    }

    /// <summary>
    /// 计算得到的分数存储
    /// </summary>
    /// <param name="x"></param>
    /// <param name="y"></param>
    public void AddScore(int x, int y)
    {
        //X为选择块的值，Y为消除块的数量
        int score = 0;

        // Both formulas give 2x² + 6x + 4 at y = 4, and past four blocks the second adds one extra
        // point per block. Example: x = 3, y = 3 gives 18 + 9 + 6 + 6 − 4 = 35; x = 3, y = 5 gives
        // 18 + 15 + 6 + 15 − 8 = 46.
        if (y <= 4)
            score = 2 * x * x + x * y + 2 * x + 2 * y - 4;
        else
            score = 2 * x * x + x * y + 2 * x + 3 * y - 8;

        // The points are added to the current mode's running score.
        MyClass.score[MyClass.gameMode] += score;
    }

    public int GetSelectedBlockNum()
    {
        int selectedBlockNum = 0;

        for (int j = 0; j < MyClass.row; j++)//二维数组布局设置row行,clomn列，行对应y轴，列对应x轴
        {
            for (int i = 0; i < MyClass.colume; i++)
            {
                // Sums the selection states; this controller only ever sets 0 or 1, so the sum
                // counts selected blocks.
                if (GameBlocks[i, j] != null)
                    selectedBlockNum += GameBlocks[i, j].GetComponent<Block>().blockSelectedState;
            }
        }

        return selectedBlockNum;
    }

    /// <summary>
    /// 显示的延迟时间
    /// </summary>
    public void GetResultDelayTime(int num)
    {
        for (int j = 0; j < MyClass.row; j++)//二维数组布局设置row行,clomn列，行对应y轴，列对应x轴
        {
            for (int i = 0; i < MyClass.colume; i++)
            {
                // The first block found with the current value adds 0.15 s, then the method
                // recurses on num − 1 and returns, so each value counts at most once.
                if (GameBlocks[i, j].GetComponent<Block>().blockValue == num)
                {
                    resultDelayTime += 0.15f;

                    if (num > 1)
                    {
                        //继续进行递归查询小块值是否存在
                        num--;
                        GetResultDelayTime(num);
                    }

                    return;//相当于break
                }
            }
        }
        // An absent value adds nothing, and the search moves on to num − 1, ending at 1. Example
        // with values {1, 2, 4, 6} on the board and num 6: 6, 4, 2 and 1 each add 0.15, giving 0.6
        // s, the same span the BlockShake chain takes.
        if (num > 1)
        {
            //继续进行递归查询小块值是否存在
            num--;
            GetResultDelayTime(num);
        }
    }

    /// <summary>
    /// 游戏失败判决
    /// </summary>
    /// <returns></returns>
    public bool GameDefeatJudgement()
    {
        // Stays true only if IsIsolateBlock reports true for every cell, which means no move
        // remains; every cell must be filled.
        bool allIsolated = true;

        for (int j = 0; j < MyClass.row; j++)
        {
            for (int i = 0; i < MyClass.colume; i++)
            {
                if (!GameBlocks[i, j].GetComponent<Block>().IsIsolateBlock())
                {
                    allIsolated = false;
                    break;
                }
            }
        }

        return allIsolated;
    }

    public void GameDefeat()
    {
        //游戏状态和背景音乐修改
        MyClass.gameState = GameState.Defeat;
        // Stops the music and plays clip 13 of MyClass.AudioResources on the same player.
        MyClass.AudioStop(BackgroundPlayer.audio);
        MyClass.AudioPlay(BackgroundPlayer.audio, MyClass.AudioResources[13], MyClass.soundEnable);//播放游戏失败背景音乐

        CleanBlockSelectedState();

        blockClickEnable = false;

        //记录最高分
        if (MyClass.score[MyClass.gameMode] > MyClass.bestScore[MyClass.gameMode])
        {
            recordState = 1;

            MyClass.bestScore[MyClass.gameMode] = MyClass.score[MyClass.gameMode];
        }

        //修改自动保存状态，防止游戏结束下再次打开该程序自动展示之前的界面
        MyClass.autoSaveState = 0;

        //当父物体修改后，修饰菜单容器重新置于其父物体Canvas下
        GameObject.Find("MenuCanvas").transform.SetParent(uiCanvas.transform);

        //结尾处，展示插屏广告
        int RandomChance = UnityEngine.Random.Range(0, 100);
        // Range(0, 100) below 33 gives a 33 in 100 chance of a Chartboost interstitial.
        if (RandomChance < 33)
        {
            Chartboost.showInterstitial(CBLocation.Default);
        }


        //游戏失败展示之前需要抖动的动画
        currentShakeValue = currentMaxValue;//游戏结束显示时最大值开始抖动

        // BlockShake walks down from currentShakeValue and GetResultDelayTime from
        // currentMaxValue, so both cover the same values.
        BlockShake();

        // The result panel waits 0.3 s plus the shake span computed here.
        GetResultDelayTime(currentMaxValue);

        //用户看见结果后，在删除其他方块后再出现Defeat界面
        Invoke("DefeatInterfaceDisplay", 0.3f + resultDelayTime);//解决resultDelayTime<=1.95s后，defeat image与下部游戏块显示不同步的问题
    }

    /// <summary>
    /// Shows the defeat panel and spawns a copy of DefeatParticle at that object's own position and
    /// rotation.
    /// </summary>
    public void DefeatInterfaceDisplay()
    {
        //失败界面显示
        DefeatImage.SetActive(true);

        //产生游戏失败粒子特效
        Instantiate(DefeatParticle, DefeatParticle.transform.position, DefeatParticle.transform.rotation);
    }

    /// <summary>
    /// 游戏胜利判决
    /// </summary>
    /// <returns></returns>
    public bool GameWinJudgement()
    {
        // The game is won once the maximum reaches goalNumber; for example, goalNumber 12 and
        // maximum 12 returns true.
        if (currentMaxValue < MyClass.goalNumber)
            return false;
        else
            return true;
    }

    /// <summary>
    /// Same sequence as GameDefeat without the ad: state, music, selection, best score, save reset,
    /// shake chain and a delayed result panel.
    /// </summary>
    public void GameWin()
    {
        //游戏状态和背景音乐修改
        MyClass.gameState = GameState.Win;
        MyClass.AudioStop(BackgroundPlayer.audio);
        MyClass.AudioPlay(BackgroundPlayer.audio, MyClass.AudioResources[13], MyClass.soundEnable);//播放游戏结束背景音乐

        CleanBlockSelectedState();

        blockClickEnable = false;

        //记录最高分
        if (MyClass.score[MyClass.gameMode] > MyClass.bestScore[MyClass.gameMode])
        {
            recordState = 1;

            MyClass.bestScore[MyClass.gameMode] = MyClass.score[MyClass.gameMode];
        }

        //修改自动保存状态，防止游戏结束下再次打开该程序自动展示之前的界面
        MyClass.autoSaveState = 0;

        //当父物体修改后，修饰菜单容器重新置于其父物体Canvas下
        GameObject.Find("MenuCanvas").transform.SetParent(uiCanvas.transform);

        //游戏胜利展示之前需要抖动的动画
        currentShakeValue = currentMaxValue;//游戏结束显示时最大值开始抖动

        BlockShake();

        GetResultDelayTime(currentMaxValue);

        //用户看见结果后，在删除其他方块后再出现win界面
        Invoke("WinInterfaceDisplay", 0.3f + resultDelayTime);//解决resultDelayTime<=1.95s后，win image与下部游戏块显示不同步的问题
    }

    public void WinInterfaceDisplay()
    {
        //胜利界面显示
        WinImage.SetActive(true);
    }

    /// <summary>
    /// 副目标完成时调用的方法
    /// </summary>
    public void SecondaryGoalCompleted()
    {
        //暂停状态和方块可选与否修改
        MyClass.gameState = GameState.Pause;
        // Pauses the game and blocks input, then shows ElevenImage.
        blockClickEnable = false;

        //当父物体修改后，修饰菜单容器重新置于其父物体Canvas下
        GameObject.Find("MenuCanvas").transform.SetParent(uiCanvas.transform);

        ElevenImage.SetActive(true);

    }

    public void BlockShake()
    {
        // Walks values from currentShakeValue down to 1, and the chain ends at 0.
        // currentShakeValue must be at most goalNumber, the last index of overBlockShaking.
        if (currentShakeValue >= 1)
        {
            overBlockShaking[currentShakeValue] = false;

            for (int j = 0; j < MyClass.row; j++)//二维数组布局设置row行,clomn列，行对应y轴，列对应x轴
            {
                for (int i = 0; i < MyClass.colume; i++)
                {
                    if (GameBlocks[i, j].GetComponent<Block>().blockValue == currentShakeValue)
                    {
                        overBlockShaking[currentShakeValue] = true;
                        break;
                    }
                }
            }

            // A value present on the board waits 0.15 s before the next step, and an absent one
            // steps on at once, so only values on the board take time.
            if (overBlockShaking[currentShakeValue])
            {
                currentShakeValue--;
                Invoke("BlockShake", 0.15f);
            }
            else
            {
                currentShakeValue--;
                BlockShake();
            }
        }

    }

    public void AutoSavePauseImageDown()
    {
        //当父物体修改后，修饰菜单容器重新置于其父物体Canvas下
        GameObject.Find("MenuCanvas").transform.SetParent(GameObject.Find("UI_Canvas").transform);

        // Blocks secondary menu clicks, pauses the game and input, then fires the PauseImageDown
        // trigger on the panel's Animator.
        MyClass.secondaryMenuClickEnable = false;
        MyClass.gameState = GameState.Pause;
        blockClickEnable = false;
        PauseImage.SetActive(true);
        PauseImage.GetComponent<Animator>().SetTrigger("PauseImageDown");
    }

    public void RequestBanner()
    {
        string adUnitId = "YOUR_BANNER_AD_UNIT_ID";

        // Create a banner at the bottom of the screen.
        BannerView bannerView = new BannerView(adUnitId, AdSize.Banner, AdPosition.Bottom);

        // Builds a default Google Mobile Ads request and loads it into the bottom banner.
        AdRequest request = new AdRequest.Builder().Build();

        bannerView.LoadAd(request);
    }

    public void RequestInterstitial()
    {
        string adUnitId = "YOUR_INTERSTITIAL_AD_UNIT_ID";

        InterstitialAd interstitial = new InterstitialAd(adUnitId);

        AdRequest request = new AdRequest.Builder().Build();

        interstitial.LoadAd(request);


        // The ad is shown only if IsLoaded reports true at this check; otherwise nothing is shown.
        if (interstitial.IsLoaded())
        {
            interstitial.Show();
        }

    }
}
