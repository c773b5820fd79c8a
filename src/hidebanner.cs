/*
 * Sets the camera's framing and decides, every frame, whether the ad banner is shown. Start fixes
 * the orthographic size and the camera position. Each Update checks three cases in order, and the
 * first match wins. The first is the level-complete panel at full scale, the second a fixed list
 * of scene names, and the last the ShowAds preference. Each branch calls the ads manager only when
 * its singleton instance exists.
 */
using UnityEngine;

public class hidebanner : MonoBehaviour
{

	// Use this for initialization
	void Start()
	{
		// An orthographic size of 5.5 is half the view height, so 11 world units are visible
		// vertically on any screen.
		GetComponent<Camera>().orthographicSize = 5.5f;
		transform.position = new Vector3(0, 0, -10);
	}

	// Update is called once per frame
	void Update()
	{
		// GameObject.Find returns only active objects, so an inactive panel counts as absent; the
		// banner hides only while the panel's local scale is exactly one.
		if (GameObject.Find("LevelCompletePanel") && GameObject.Find("LevelCompletePanel").transform.localScale == Vector3.one)
		{
			if (MyAdsManager.instance)
			{
				MyAdsManager.instance.HideBanner();
			}
		}
		else if (Application.loadedLevelName == "8" || Application.loadedLevelName == "17" || Application.loadedLevelName == "18" || Application.loadedLevelName == "20" || Application.loadedLevelName == "21" || Application.loadedLevelName == "22" || Application.loadedLevelName == "25" || Application.loadedLevelName == "27" || Application.loadedLevelName == "30" || Application.loadedLevelName == "37" || Application.loadedLevelName == "41" || Application.loadedLevelName == "44" || Application.loadedLevelName == "45" || Application.loadedLevelName == "50" || Application.loadedLevelName == "52" || Application.loadedLevelName == "53" || Application.loadedLevelName == "55" || Application.loadedLevelName == "57" || Application.loadedLevelName == "58" || Application.loadedLevelName == "59" || Application.loadedLevelName == "60" || Application.loadedLevelName == "62" || Application.loadedLevelName == "64" || Application.loadedLevelName == "66" || Application.loadedLevelName == "67" || Application.loadedLevelName == "79" || Application.loadedLevelName == "80" || Application.loadedLevelName == "93" || Application.loadedLevelName == "101" || Application.loadedLevelName == "103" || Application.loadedLevelName == "104" || Application.loadedLevelName == "114" || Application.loadedLevelName == "115" || Application.loadedLevelName == "116" || Application.loadedLevelName == "120" || Application.loadedLevelName == "129" || Application.loadedLevelName == "149" || Application.loadedLevelName == "326" || Application.loadedLevelName == "327" || Application.loadedLevelName == "328" || Application.loadedLevelName == "339" || Application.loadedLevelName == "340" || Application.loadedLevelName == "346" || Application.loadedLevelName == "347" || Application.loadedLevelName == "354" || Application.loadedLevelName == "355")
		{
			if (MyAdsManager.instance)
			{
				MyAdsManager.instance.HideBanner();
			}
		}
		else if (PlayerPrefs.GetInt("ShowAds" )   != 2)
		{
			if (MyAdsManager.instance)
			{
				MyAdsManager.instance.ShowBanner();
			}
		}
	}
}
