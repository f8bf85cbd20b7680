/*
 * Fades the image in and out once over two seconds: alpha is 0.5 at 0.5 s, 1 at 1 s and 0 at 2 s.
 * It then hides the object and resets the timer, since Start runs only once.
 */
using UnityEngine;
using UnityEngine.UI;

public class RefreshInformationImage : MonoBehaviour
{
    float lifeTimer;
    Color tempColor;
    Image selfImage;

    // Use this for initialization
    void Start()
    {
        selfImage = GetComponent<Image>();
        lifeTimer = 0f;
        tempColor = Color.white;
    }

    // Update is called once per frame
    void Update()
    {
        lifeTimer += Time.deltaTime;
        tempColor.a = Mathf.PingPong(lifeTimer, 1);
        selfImage.color = tempColor;

        if (lifeTimer >= 2)
        {
            lifeTimer = 0;
            gameObject.SetActive(false);
        }
    }
}
