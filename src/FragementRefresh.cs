/*
 * Every 0.6 seconds, spawns one of four fragment prefabs at a random horizontal spot below the
 * view, gives it a random upward drift, speed and spin, and parents it under the background image.
 */
using UnityEngine;

public class FragementRefresh : MonoBehaviour {

	float driftAngle;
	GameObject tempFragement;
	float refreshTimer;

	// Use this for initialization
	void Start () {
		refreshTimer = 0;		
	}
	
	// Update is called once per frame
	void Update () {
		refreshTimer += Time.deltaTime;
		if (refreshTimer >= 0.6f) {
			refreshTimer = 0;
			// The integer overload of Random.Range excludes the upper bound, so the index is 0 to
			// 3.
			tempFragement = Instantiate(MyClass.FragementResources[Random.Range(0, 4)], new Vector3(Random.Range(-3.75f, 3.75f), -6.67f, -1) , Quaternion.identity) as GameObject;
			// An angle from 60 to 120 degrees always points upward; for example, 90 gives the
			// direction (0, 1, 0).
			driftAngle = Random.Range(60f, 120f);
			tempFragement.GetComponent<Fragment>().translateDirection = new Vector3(Mathf.Cos(driftAngle * Mathf.PI / 180), Mathf.Sin(driftAngle * Mathf.PI / 180), 0);
			tempFragement.GetComponent<Fragment>().translateSpeed = Random.Range (0.8f, 1.2f);
			tempFragement.GetComponent<Fragment>().rotateSpeed = Random.Range (45, 90);
			tempFragement.transform.SetParent (GameObject.Find ("BackgroundImage").transform);
		}
	}
}
