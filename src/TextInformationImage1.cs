/*
 * Shows the defeat sprite while a mode-0 game is in the Defeat state and the playing sprite in
 * every other case, rechecked every frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class TextInformationImage1 : MonoBehaviour {
    public Sprite playingSprite;
    public Sprite defeatSprite;
    
    Image selfImage;

	// Use this for initialization
	void Start () {
        selfImage = GetComponent<Image>();
    }

    // Update is called once per frame
    void Update()
    {
        if (MyClass.gameState == GameState.Defeat && MyClass.gameMode == 0)
        {
            selfImage.sprite = defeatSprite;
        }
        else
        {
            selfImage.sprite = playingSprite;
        }
    }
}
