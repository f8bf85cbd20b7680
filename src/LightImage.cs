/*
 * Spins the image at 60 degrees per second, frame-rate independent, and shows it only while
 * recordState is 1 or the board's current maximum equals the goal number.
 */
using UnityEngine;
using UnityEngine.UI;

public class LightImage : MonoBehaviour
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
        transform.Rotate(Vector3.forward * 60 * Time.deltaTime);

        if (GameController.Instance.recordState == 1 || GameController.Instance.currentMaxValue == MyClass.goalNumber)
        {
            selfImage.enabled = true;
        }
        else
        {
            selfImage.enabled = false;
        }
    }
}
