/*
 * Lets the player spend 10 stars to unlock and jump straight to the next level, and redraws the
 * star balance every frame. btnAdPlus shows the not-enough-stars message when it fails, and
 * btnBack closes the video ad panel and hides that message again.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.Advertisements;
using UnityEngine.UI;

public class AdsManager : MonoBehaviour
{



    void Update()

    {
        GameObject.Find("txtStars").GetComponent<Text>().text = "Stars: " + PlayerPrefs.GetInt("Stars").ToString();
    }

    public void btnAdPlus()
    {
        if (PlayerPrefs.GetInt("Stars") >= 10)
        {
            // Only reached with at least 10 stars, so the balance never goes below 0 here.
            PlayerPrefs.SetInt("Stars", PlayerPrefs.GetInt("Stars") - 10);
            // Scene names are level numbers: in scene "7" this unlocks key "8", which
            // ButtonManager reads as unlocked, and loads scene "8".
            int nextLevel = int.Parse(Application.loadedLevelName) + 1;
            // Time is restored because btnSelectPencil in a level pauses it with a time scale of
            // 0.
            Time.timeScale = 1;
            PlayerPrefs.SetInt(nextLevel.ToString(), 1);
            Application.LoadLevel(nextLevel.ToString());
        }
        else
        {
            GameObject.Find("txtError1").GetComponent<Text>().color = Color.black;
        }
       
    }

    public void btnBack()
    {
        GameObject.Find("videoAdPanel").GetComponent<CanvasGroup>().alpha = 0;
        GameObject.Find("videoAdPanel").GetComponent<CanvasGroup>().interactable = false;
        GameObject.Find("txtError1").GetComponent<Text>().color = Color.clear;

    }

}
