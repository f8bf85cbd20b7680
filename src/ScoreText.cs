using UnityEngine;
using UnityEngine.UI;
//分数文本脚本
public class ScoreText : MonoBehaviour
{
    Text selfText;

    // Use this for initialization
    void Start()
    {
        selfText = GetComponent<Text>();
    }

    // Update is called once per frame
    void Update()
    {
        selfText.text = MyClass.score[MyClass.gameMode].ToString();
    }
}
