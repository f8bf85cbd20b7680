using UnityEngine;

public class Fragment : MonoBehaviour {

	public Vector3 translateDirection;
	public float translateSpeed;
	public float rotateSpeed;
	float currentTime;
	
	// Use this for initialization
	void Start () {
		currentTime = 0;
	}

	// Update is called once per frame
	void Update () {
		currentTime += Time.deltaTime;
		transform.Translate(translateDirection * translateSpeed * Time.deltaTime, Space.World);
		transform.Rotate(Vector3.forward * rotateSpeed * Time.deltaTime);
		// Each fragment is destroyed after 20 seconds, so spawned fragments never pile up.
		if (currentTime >= 20) {
			Destroy(gameObject);
		}
	}
}
