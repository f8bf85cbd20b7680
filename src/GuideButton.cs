using UnityEngine;
using UnityEngine.UI;

public class GuideButton : MonoBehaviour
{
    public GameObject GuidePanel;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // Re-evaluated every frame, so the button is locked for the whole tutorial run.
        GetComponent<Button>().interactable = !MyClass.isGuiding;
    }

    /// <summary>
    /// Starts the tutorial in mode 0 with a zeroed score for that mode.
    /// </summary>
    public void GuideButtonClick()
    {
        MyClass.gameMode = 0;
        MyClass.score[MyClass.gameMode] = 0;
        MyClass.isGuiding = true;

        // The Game scene's new controller keeps panel clicks blocked until an animation event calls
        // GuidePanelClickActive.
        Application.LoadLevel("Game");
    }
}
