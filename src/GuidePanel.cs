/*
 * Advances the tutorial one step per allowed click. It locks the panel, clicks block [1,1] for the
 * player, and fires the MenuCanvas animator trigger for the new step.
 */
using UnityEngine;

public class GuidePanel : MonoBehaviour
{
    Animator guideAnim;

    // Use this for initialization
    void Start()
    {
        guideAnim = GameObject.Find("MenuCanvas").GetComponent<Animator>();
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void GuidePanelClick()
    {
        if (GameController.Instance.guidePanelClickEnable)
        {
            GameController.Instance.guideAnimStep++;
            GameController.Instance.guidePanelClickEnable = false;
            GameController.Instance.GameBlocks[1, 1].GetComponent<Block>().BlockClick();
            // The counter is incremented first, so the first click fires GuideAnimStep1 and the
            // second fires GuideAnimStep2.
            guideAnim.SetTrigger("GuideAnimStep" + GameController.Instance.guideAnimStep);
        }
    }
}
