using UnityEngine;
using UnityEngine.UI;

public class ModeMask : MonoBehaviour {
    Mask modeMask;

	// Use this for initialization
	void Start () {
        modeMask = GetComponent<Mask>();
        
	}
	
	// Update is called once per frame
//下边算法可将降级的遮罩变回升级模式
	void Update () {
        //关
        modeMask.enabled = false;
        //开
        modeMask.enabled = true;
	}
}
