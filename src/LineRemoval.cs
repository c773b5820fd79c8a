/*
 * A mouse-up click destroys this object's parent, but only while Time.timeScale is above zero.
 */
using UnityEngine;

public class LineRemoval : MonoBehaviour {

	void Start () {
		
	}

	void OnMouseDown(){
	}

	void OnMouseUpAsButton(){
		if (Time.timeScale>0) {
			Destroy (transform.parent.gameObject);

		}
	}

	void Update () {

	}
}
