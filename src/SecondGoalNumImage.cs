using UnityEngine;
using UnityEngine.UI;

public class SecondGoalNumImage : MonoBehaviour
{
    Image selfImage;
    // Use this for initialization
    void Start()
    {
        selfImage = GetComponent<Image>();
    }

    // Update is called once per frame
    void Update()
    {
        // Block sprites come in pairs, using the odd index of each; number 11 maps to index 21.
        selfImage.sprite = MyClass.BlockSpriteResources[2*MyClass.secondaryGoalNumer-1];
    }
}
