using UnityEngine;
using UnityEngine.UI;

public class MaskOneImage : MonoBehaviour {
    Image selfImage;

	// Use this for initialization
	void Start () {
        selfImage = GetComponent<Image>();
        // Starts a self-rescheduling blink that toggles visibility every 0.4 seconds for as long
        // as the object lives.
        MaskOneImagePlink();
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void MaskOneImagePlink()
    {
        selfImage.enabled = !selfImage.enabled;
        // Invoke calls are not run while the object is inactive.
        Invoke("MaskOneImagePlink", 0.4f);
    }
}
