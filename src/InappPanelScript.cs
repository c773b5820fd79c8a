/*
 * Clicking this object opens the shop panel and hides the start screen.
 */
using UnityEngine;

public class InappPanelScript : MonoBehaviour {
	public GameObject StartScreen,ShopPanel;
	void OnMouseDown()
	{

		ShopPanel.SetActive(true);
		StartScreen.SetActive(false);
	}
}
