using UnityEngine;

public class SecondaryMenu : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    //次级菜单下去动画完毕时调用
    public void SecondaryMenuDownEnd()
    {
        // Called by an animation event; this is what unlocks the buttons guarded by this flag.
        MyClass.secondaryMenuClickEnable = true;
    }

    //弹出次级菜单“是”时回到游戏场景
    public void LoadGameSence()
    {
        // Hidden before loading so the popup does not linger during the scene switch.
        gameObject.SetActive(false);
        Application.LoadLevel("Game");
    }

    //弹出次级菜单“是”时回到菜单场景
    public void LoadMenuSence()
    {
        gameObject.SetActive(false);
        Application.LoadLevel("Menu");
    }

    //弹出次级菜单“否”时退回弹出菜单
    public void CancleSecondaryMenu()
    {
        gameObject.SetActive(false);
    }
}
