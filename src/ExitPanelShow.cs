/*
 * Clicking this object hides the start menu and shows the exit panel.
 */
using UnityEngine;

public class ExitPanelShow : MonoBehaviour {
    public GameObject ExitPanel, StartMenu;
    void OnMouseDown()
    {

        StartMenu.SetActive(false);
        ExitPanel.SetActive(true);

    }
}
