/*
 * Public hooks called at points in the tutorial: one lets the guide panel take another click, and
 * the other ends the tutorial by clearing the guiding flag and swapping the guide images for the
 * text panel.
 */
using UnityEngine;

public class GuideAnimController : MonoBehaviour
{


    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    //引导值画面值下块时触发
    public void GuidePanelClickActive()
    {
        // GuidePanel.GuidePanelClick acts only while this is true and resets it after one click,
        // so each step needs this call again.
        GameController.Instance.guidePanelClickEnable = true;
    }

    public void GuideEnd()
    {
        MyClass.isGuiding = false;

        GameController.Instance.ClockImage.SetActive(false);
        GameController.Instance.FlashInterfaceImage.SetActive(false);
        GameController.Instance.TextInformationImage.SetActive(true);
        GameController.Instance.GuideInformationImage.SetActive(false);
    }
}
