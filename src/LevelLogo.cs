using UnityEngine;
using UnityEngine.UI;

public class LevelLogo : MonoBehaviour
{
    public Sprite[] LogoSprites;
    Image selfImage;

    // Use this for initialization
    void Start()
    {
        selfImage = GetComponent<Image>();
    }

    // Update is called once per frame
    void Update()
    {
        // Two sprites per mode, picked by recordState; mode 2 with recordState 1 gives index 5.
        // recordState must be 0 or 1.
        selfImage.sprite = LogoSprites[2 * MyClass.gameMode + GameController.Instance.recordState];
    }
}
