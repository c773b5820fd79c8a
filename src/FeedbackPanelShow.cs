/*
 * Clicking this object shows the feedback panel and hides the start screen.
 */
using UnityEngine;

public class FeedbackPanelShow : MonoBehaviour {
    public GameObject FeedBackPanel, StartScreen;
    void OnMouseDown()
    {

        FeedBackPanel.SetActive(true);
        StartScreen.SetActive(false);
    }
}
