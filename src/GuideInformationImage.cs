using UnityEngine;
using UnityEngine.UI;

public class GuideInformationImage : MonoBehaviour
{
    Image selfImage;
    Color tempColor;

    // Use this for initialization
    void Start()
    {
        selfImage = GetComponent<Image>();
        tempColor = Color.white;
    }

    // Update is called once per frame
    void Update()
    {
        // PingPong over 0.4 plus 0.6 keeps alpha between 0.6 and 1.0; at 0.5x speed one full cycle
        // takes 1.6 seconds.
        tempColor.a = Mathf.PingPong(0.5f * Time.time, 0.4f) + 0.6f;
        selfImage.color = tempColor;

    }
}
