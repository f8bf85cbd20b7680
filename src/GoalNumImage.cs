using UnityEngine;
using UnityEngine.UI;

public class GoalNumImage : MonoBehaviour {

    Image selfImage;

    void Start()
    {
        selfImage = GetComponent<Image>();
    }

    void Update()
    {
        // Sprites are read at index 2 × goalNumber − 1, so the goal 12 uses sprite 23.
        selfImage.sprite = MyClass.BlockSpriteResources[2 * MyClass.goalNumber - 1];
    }
}
