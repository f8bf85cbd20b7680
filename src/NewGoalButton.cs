using UnityEngine;
using UnityEngine.UI;

public class NewGoalButton : MonoBehaviour
{
    public GameObject DefeatImage;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    public void NewGoalButtonClick()
    {
        MyClass.AudioPlay(GameObject.Find("BackGroundPlayer").audio, MyClass.AudioResources[14], MyClass.soundEnable);
        // Shows the defeat screen, then hides this button's parent popup.
        GameController.Instance.DefeatInterfaceDisplay();
        transform.parent.gameObject.SetActive(false);
    }
}
