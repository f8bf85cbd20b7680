/*
 * One board block: each frame it shows the sprite for its value and selection and, once the game
 * is won or lost, shakes if its value is the controller's current shake value. A tap, while clicks
 * are enabled and the game is playing, either selects the connected group of equal blocks through
 * GameController or, on a block already selected, scores the group and merges it into this block.
 * InitBlockMoveEnd and RefreshBlockMoveEnd count their calls in the controller and act only on the
 * row * colume-th one. SelectBlockMoveEnd destroys this block.
 */
using UnityEngine;
using UnityEngine.UI;

public class Block : MonoBehaviour
{
    public int blockValue;//方块的值
    public int blockSelectedState;//选中状态（0未选中；1选中）
    public int blockHorizontalIndex;//所在列
    public int blockVerticalIndex;//所在行

    Image selfImage;

    void Start()
    {
        selfImage = GetComponent<Image>();
    }

    void Update()
    {
        // Sprites come in pairs per value: the plain one, then the selected one.
        selfImage.sprite = MyClass.BlockSpriteResources[2 * blockValue - 2 + blockSelectedState];

        //游戏结束时，当前晃动值的方块晃动
        if ((MyClass.gameState == GameState.Win || MyClass.gameState == GameState.Defeat) && blockValue == GameController.Instance.currentShakeValue)
            transform.Rotate(Vector3.forward * 600 * Mathf.Sin(40 * Time.time) * Time.deltaTime);
    }

    public void BlockClick()
    {
        GameController controller = GameController.Instance;

        if (!controller.blockClickEnable || MyClass.gameState != GameState.Playing)
            return;

        //首次点击开始倒计时
        if (MyClass.gameMode == 1)
            controller.arcadeTimerStart = true;
        if (MyClass.gameMode == 2)
            controller.flashTimerStart = true;

        if (blockSelectedState == 0)//未选中时，选中相连的同值方块
        {
            // Any old selection is cleared first, so tapping an isolated block leaves nothing
            // selected.
            controller.CleanBlockSelectedState();

            if (!IsIsolateBlock())
            {
                // Set before the spread, which is given only the start coordinates.
                controller.currentSelectedValue = blockValue;
                blockSelectedState = 1;
                controller.BlockSpreadSelect(blockHorizontalIndex, blockVerticalIndex);
            }
        }
        else//已选中时，合成到此方块
        {
            // The score takes the selected count, read here before SelectBlockMove runs.
            controller.AddScore(blockValue, controller.GetSelectedBlockNum());
            controller.SelectBlockMove(blockHorizontalIndex, blockVerticalIndex);

            if (MyClass.gameMode == 2)
                controller.flashTotalTime = 3f;

            if (!MyClass.isGuiding)
                MyClass.autoSaveState = 1;

            // Both checks compare blockValue + 1, so with a goalNumber of 12 a merge onto an 11
            // plays the Combine12 particle.
            if (blockValue + 1 == MyClass.secondaryGoalNumer)
                Instantiate(controller.Combine11ParticlePrefab, transform.position, Quaternion.identity);
            if (blockValue + 1 == MyClass.goalNumber)
                Instantiate(controller.Combine12ParticlePrefab, transform.position, Quaternion.identity);
        }
    }

    /// <summary>
    /// 四周没有同值的方块时为孤立块
    /// </summary>
    public bool IsIsolateBlock()
    {
        GameObject[,] blocks = GameController.Instance.GameBlocks;
        int i = blockHorizontalIndex;
        int j = blockVerticalIndex;

        // Only the four side neighbours count; each bound check comes first and short-circuits the
        // lookup, so edge blocks skip the missing side and block 0 0 checks only right and up.
        return !((i > 0 && blocks[i - 1, j].GetComponent<Block>().blockValue == blockValue)
              || (i < MyClass.colume - 1 && blocks[i + 1, j].GetComponent<Block>().blockValue == blockValue)
              || (j > 0 && blocks[i, j - 1].GetComponent<Block>().blockValue == blockValue)
              || (j < MyClass.row - 1 && blocks[i, j + 1].GetComponent<Block>().blockValue == blockValue));
    }

    public void InitBlockMoveEnd()
    {
        GameController controller = GameController.Instance;

        controller.initBlockMoveCount++;

        //所有方块落下后，游戏中的方块可点击
        if (controller.initBlockMoveCount == MyClass.row * MyClass.colume)
        {
            controller.initMoving = false;
            if (MyClass.gameState == GameState.Playing)
                controller.blockClickEnable = true;
        }
    }

    public void SelectBlockMoveEnd()
    {
        //合成到目标块的方块移动结束后销毁
        Destroy(gameObject);
    }

    public void RefreshBlockMoveEnd()
    {
        GameController controller = GameController.Instance;

        controller.refreshBlockMoveCount++;

        //所有方块上移后，打乱块值并移回原位
        if (controller.refreshBlockMoveCount == MyClass.row * MyClass.colume)
        {
            // The shuffle runs once, on the last block's call; the tweens then bring every block
            // back over 0.4 seconds.
            controller.BlockRefresh();

            for (int j = 0; j < MyClass.row; j++)
            {
                for (int i = 0; i < MyClass.colume; i++)
                {
                    iTween.MoveTo(controller.GameBlocks[i, j], iTween.Hash("position", 0.01f * controller.BlockFixedPosition[i, j],
                                                                            "time", 0.4f,
                                                                            "easetype", iTween.EaseType.easeOutQuint));
                }
            }

            // Clicks come back as soon as the return tweens start, not when they end.
            controller.refreshMoving = false;
            controller.blockClickEnable = true;
        }
    }
}
