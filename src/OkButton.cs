using UnityEngine;
using UnityEngine.UI;

public class OkButton : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    public void OkButtonClick()
    {
        MyClass.AudioPlay(GameObject.Find("BackGroundPlayer").audio, MyClass.AudioResources[14], MyClass.soundEnable);
        // Clicks on blocks resume only when the popup closes.
        MyClass.gameState = GameState.Playing;
        GameController.Instance.blockClickEnable = true;
        // The parent is hidden instead of destroyed, so it can be shown again later.
        this.transform.parent.gameObject.SetActive(false);//点击后退出图层并设为关闭
    }
}
