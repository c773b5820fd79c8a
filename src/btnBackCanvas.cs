/*
 * Clicking this object hides the video ad panel by zeroing its CanvasGroup alpha and turning off
 * its interactivity.
 */
using UnityEngine;

public class btnBackCanvas : MonoBehaviour {

	public void OnMouseDown()
	{
		GameObject.Find("videoAdPanel").GetComponent<CanvasGroup>().alpha = 0;
		GameObject.Find("videoAdPanel").GetComponent<CanvasGroup>().interactable = false;
	}
}
