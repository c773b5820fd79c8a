/*
 * Sets up each level scene. It picks the line-drawing script and its pencil material, randomizes
 * the ball colour, spawns the pea generator and, when online, prepares the level's solution video.
 * The scene name is parsed as the level number, which indexes SolutionLinks and the next scene.
 * The pencil name saved under cPencil is the state that Start and btnSelectPencil both turn into a
 * material. btnShowSolutions gates the solution video behind a rewarded ad, and AdCallbackhandler
 * completes the ad path that uses the Advertisements API.
 */
using UnityEngine;
using Stores;
using UnityEngine.UI;
using UnityEngine.Events;
using System.Linq;
using UnityEngine.Video;
using UnityEngine.Advertisements;

public class AddControllertoCamera : MonoBehaviour
{
	public string[] SolutionLinks;
	/// <summary>
	/// Awake overwrites this each time an instance wakes, so it refers to the current scene's
	/// controller.
	/// </summary>
	public static AddControllertoCamera instance;
	public ScrollSnapRect scroller;
	/// <summary>
	/// There is one material per pencil colour, and matBlack also serves as the fallback for any
	/// unknown saved name.
	/// </summary>
	public Material matBlack, matGreen, matYellow, matPurple, matOrange, matPink, matBlue, matRed, matCyan, matLghtGreen;
	public GameObject PencilPanel, PeasObj;

	public Material CamMaterial;
	GameObject emptyPos;
	public GameObject TxtCounterPrefab, PeaGenerator, Ball1,Ball2;
	public  string AdmobAppID, RewardedVideoID;

	private void Awake()
	{
		instance = this;
	}
	/// <summary>
	/// Level scenes are named by their number, so level 7 loads scene "8". LevelNumber is set in
	/// Start.
	/// </summary>
	public void btnNextLevel()
	{
		Application.LoadLevel((LevelNumber + 1).ToString());
	}
	public void btnSelectPencil()
	{

		
		
		// Scroller pages 0 to 9 map to pencil names in carousel order. A page outside that range
		// leaves the previous cPencil value in place.
		if (scroller._currentPage == 0)
		{
			PlayerPrefs.SetString("cPencil", "Black");
		}
		if (scroller._currentPage == 1)
		{
			PlayerPrefs.SetString("cPencil", "Green");
		}
		if (scroller._currentPage == 2)
		{
			PlayerPrefs.SetString("cPencil", "Yellow");
		}
		if (scroller._currentPage == 3)
		{
			PlayerPrefs.SetString("cPencil", "Purple");
		}
		if (scroller._currentPage == 4)
		{
			PlayerPrefs.SetString("cPencil", "Orange");
		}
		if (scroller._currentPage == 5)
		{
			PlayerPrefs.SetString("cPencil", "Pink");
		}
		if (scroller._currentPage == 6)
		{
			PlayerPrefs.SetString("cPencil", "Blue");
		}
		if (scroller._currentPage == 7)
		{
			PlayerPrefs.SetString("cPencil", "Red");
		}
		if (scroller._currentPage == 8)
		{
			PlayerPrefs.SetString("cPencil", "Cyan");
		}
		if (scroller._currentPage == 9)
		{
			PlayerPrefs.SetString("cPencil", "LightGreen");
		}


		// The name is read back from PlayerPrefs, so an unknown or empty value still resolves to
		// black through the final else.
		if (PlayerPrefs.GetString("cPencil") == "Black")
		{
			CamMaterial = matBlack;
		}
		else if (PlayerPrefs.GetString("cPencil") == "Yellow")
		{
			CamMaterial = matYellow;
		}
		else if (PlayerPrefs.GetString("cPencil") == "Green")
		{
			CamMaterial = matGreen;
		}
		else if (PlayerPrefs.GetString("cPencil") == "Purple")
		{
			CamMaterial = matPurple;
		}

		else if (PlayerPrefs.GetString("cPencil") == "Orange")
		{
			CamMaterial = matOrange;
		}

		else if (PlayerPrefs.GetString("cPencil") == "Pink")
		{
			CamMaterial = matPink;
		}

		else if (PlayerPrefs.GetString("cPencil") == "Blue")
		{
			CamMaterial = matBlue;
		}
		else if (PlayerPrefs.GetString("cPencil") == "Red")
		{
			CamMaterial = matRed;
		}

		else if (PlayerPrefs.GetString("cPencil") == "Cyan")
		{
			CamMaterial = matCyan;
		}

		else if (PlayerPrefs.GetString("cPencil") == "LightGreen")
		{
			CamMaterial = matLghtGreen;
		}

		else
		{
			CamMaterial = matBlack;
		}
		PencilPanel.SetActive(false);
		PeasObj.SetActive(true);
		// Pauses time-scaled updates once a pencil is chosen. AdsManager.btnAdPlus sets the scale
		// back to 1 when it moves to the next level.
		Time.timeScale = 0;
		// Only the first DrawingMouseLine1_200 found receives the new material.
		FindObjectOfType<DrawingMouseLine1_200>().lineMaterial = CamMaterial;
		

	}

	/// <summary>
	/// Subscribed in Start, so the solution video begins playing as soon as its preparation
	/// completes.
	/// </summary>
	void VideoPlayer_prepareCompleted(VideoPlayer source)
	{

		GameObject.Find("VideoPlayer_2").GetComponent<VideoPlayer>().Play();
	}

	void Start()
	{

		// Random.Range with ints excludes the upper bound, so the value is 0 to 7, and each value
		// has a case in MyColorGenerator.
		PlayerPrefs.SetInt("BallColor", UnityEngine.Random.Range(0, 8));

		
		 // When offline no URL is set here, and btnShowSolutions assigns it later.
		 if(Application.internetReachability!=NetworkReachability.NotReachable)
		{
            // Scene "1" maps to SolutionLinks[0], so the array is ordered by level starting at
            // level 1.
            int levelIndex = int.Parse(Application.loadedLevelName)-1;

            GameObject.Find("VideoPlayer_2").GetComponent<VideoPlayer>().url = SolutionLinks[levelIndex];

            GameObject.Find("VideoPlayer_2").GetComponent<VideoPlayer>().prepareCompleted += VideoPlayer_prepareCompleted;
			GameObject.Find("VideoPlayer_2").GetComponent<VideoPlayer>().Prepare();






        }


        

		// FindObjectsOfTypeAll also returns inactive objects, so hidden objects named "Missing
		// Prefab" are removed too.
		var gos = Resources.FindObjectsOfTypeAll<GameObject>().Where(obj => obj.name =="Missing Prefab");

		foreach (var go in gos)
			GameObject.Destroy(go);

		// FirstTime is 0 only on the first run. Setting it to a nonzero value makes Black the
		// default pencil exactly once.
		if (PlayerPrefs.GetInt("FirstTime") == 0)
		{
			PlayerPrefs.SetString("cPencil", "Black");
			PlayerPrefs.SetInt("FirstTime", 5);

		}

		// Replaces any value assigned to PeasObj in the inspector with the scene object named
		// Peas.
		PeasObj = GameObject.Find("Peas");
		

		// This is the same name-to-material mapping as in btnSelectPencil, so both must change
		// together when a colour is added.
		if (PlayerPrefs.GetString("cPencil") == "Black")
		{
			CamMaterial = matBlack;
		}
		else if (PlayerPrefs.GetString("cPencil") == "Yellow")
		{
			CamMaterial = matYellow;
		}
		else if (PlayerPrefs.GetString("cPencil") == "Green")
		{
			CamMaterial = matGreen;
		}
		else if (PlayerPrefs.GetString("cPencil") == "Purple")
		{
			CamMaterial = matPurple;
		}

		else if (PlayerPrefs.GetString("cPencil") == "Orange")
		{
			CamMaterial = matOrange;
		}

		else if (PlayerPrefs.GetString("cPencil") == "Pink")
		{
			CamMaterial = matPink;
		}

		else if (PlayerPrefs.GetString("cPencil") == "Blue")
		{
			CamMaterial = matBlue;
		}
		else if (PlayerPrefs.GetString("cPencil") == "Red")
		{
			CamMaterial = matRed;
		}

		else if (PlayerPrefs.GetString("cPencil") == "Cyan")
		{
			CamMaterial = matCyan;
		}

		else if (PlayerPrefs.GetString("cPencil") == "LightGreen")
		{
			CamMaterial = matLghtGreen;
		}

		else
		{
			CamMaterial = matBlack;
		}

		DrawingMouseLine1_200 TouchableScript = GameObject.FindGameObjectWithTag("MainCamera").GetComponent<DrawingMouseLine1_200>();
		emptyPos =GameObject.Find("emptyPos");

        // If the camera lacks a DrawingMouseLine1_200 it gets one added, so both branches can then
        // set its material and emptyPos.
        if (TouchableScript == null)
        {
            GameObject.FindGameObjectWithTag("MainCamera").AddComponent<DrawingMouseLine1_200>();
            GameObject.FindGameObjectWithTag("MainCamera").GetComponent<DrawingMouseLine1_200>().lineMaterial = CamMaterial;



            GameObject.FindGameObjectWithTag("MainCamera").GetComponent<DrawingMouseLine1_200>().emptyPos = emptyPos;


        }
        else
        {
			GameObject.FindGameObjectWithTag("MainCamera").GetComponent<DrawingMouseLine1_200>().lineMaterial = CamMaterial;


			GameObject.FindGameObjectWithTag("MainCamera").GetComponent<DrawingMouseLine1_200>().emptyPos = emptyPos;
		}
		


		LevelNumber = int.Parse(Application.loadedLevelName);

		// Levels up to 200 enable DrawingMouseLine1_200. From level 201 the camera's
		// DrawingMouseLine is enabled, but only if it exists. Scene "150" takes the first path and
		// scene "201" the second.
		if (LevelNumber <= 200)
		{
			GameObject.FindGameObjectWithTag("MainCamera").GetComponent<DrawingMouseLine1_200>().enabled = true;
		}
		if (LevelNumber > 200)
		{
			if(GameObject.FindGameObjectWithTag("MainCamera").GetComponent<DrawingMouseLine>())
			{
				GameObject.FindGameObjectWithTag("MainCamera").GetComponent<DrawingMouseLine>().enabled = true;
			}


		}


		Debug.Log(LevelNumber);
		// Clears the Peas sprite, then parents a new PeaGenerator under the first child of Peas.
		// Zeroing its local position places it on that child's origin.
		GameObject.Find("Peas").GetComponent<SpriteRenderer>().sprite = null;
		GameObject Generator = Instantiate(PeaGenerator);
		Generator.transform.parent = GameObject.Find("Peas").transform.GetChild(0);
		Generator.transform.localPosition = Vector3.zero;


	}

	public void btnBackAds()
	{
		// Hiding the panel through its CanvasGroup keeps it active, so the GameObject.Find calls
		// for it elsewhere still find it.
		GameObject.Find("videoAdPanel").GetComponent<CanvasGroup>().alpha = 0;
		GameObject.Find("videoAdPanel").GetComponent<CanvasGroup>().interactable = false;
	}
	/// <summary>
	/// Parsed from the scene name in Start, and btnNextLevel adds 1 to it.
	/// </summary>
	int LevelNumber = 0;
	/// <summary>
	/// Prepares the video, then shows a rewarded ad if one is ready, and AdCallbackhandler opens
	/// the solution once the ad is finished. Otherwise it tries MyAdsManager's rewarded video, and
	/// after that plays the solution directly if it is already prepared. Each of these two paths
	/// opens ShowSolutionPanel by scaling it to 1 and hides the ad panel.
	/// </summary>
	public void btnShowSolutions()
	{

		// Preparation runs again on every press. The last branch below plays the video only once
		// isPrepared is true.
		GameObject.Find("VideoPlayer_2").GetComponent<VideoPlayer>().Prepare();




        if (Advertisement.IsReady("rewardedVideo"))
        {
            var options = new ShowOptions { resultCallback = AdCallbackhandler };
            Advertisement.Show("rewardedVideo", options);




        }
        else
        {

            // With no MyAdsManager instance and no Unity ad ready, the press does nothing.
            if (MyAdsManager.instance)
            {

                if (MyAdsManager.instance.rewardBasedVideo.IsLoaded())
                {
                    // On this path the solution opens in the same call as Show, without waiting
                    // for the ad to end.
                    MyAdsManager.instance.rewardBasedVideo.Show();
                    GameObject.Find("ShowSolutionPanel").transform.localScale = Vector3.one;


                    int levelIndex = int.Parse(Application.loadedLevelName) - 1;

                    GameObject.Find("VideoPlayer_2").GetComponent<VideoPlayer>().url = SolutionLinks[levelIndex];

                    GameObject.Find("VideoPlayer_2").GetComponent<VideoPlayer>().Play();


                    btnBackAds();
                    Debug.Log("ABC");

                }
                else
                {

                    // If neither ad is loaded and the video is not yet prepared, nothing happens.
                    // A later press can succeed once preparation completes.
                    if (GameObject.Find("VideoPlayer_2").GetComponent<VideoPlayer>().isPrepared)
                    {
                        GameObject.Find("ShowSolutionPanel").transform.localScale = Vector3.one;


                        int levelIndex = int.Parse(Application.loadedLevelName) - 1;

                        GameObject.Find("VideoPlayer_2").GetComponent<VideoPlayer>().url = SolutionLinks[levelIndex];

                        GameObject.Find("VideoPlayer_2").GetComponent<VideoPlayer>().Play();


                        btnBackAds();
                        Debug.Log("ABC");
                    }
                }
            }


        }


    }

    /// <summary>
    /// Only a finished ad opens the solution. Skipped or failed ads are only logged and leave the
    /// ad panel as it is.
    /// </summary>
    void AdCallbackhandler(ShowResult result)
    {
        switch (result)
        {
            case ShowResult.Finished:

                GameObject.Find("ShowSolutionPanel").transform.localScale = Vector3.one;


                int levelIndex = int.Parse(Application.loadedLevelName) - 1;

                GameObject.Find("VideoPlayer_2").GetComponent<VideoPlayer>().url = SolutionLinks[levelIndex];

                GameObject.Find("VideoPlayer_2").GetComponent<VideoPlayer>().Play();


                btnBackAds();
                Debug.Log("ABC");
                break;
			case ShowResult.Skipped:
                Debug.Log("Ad skipped. Son, I am dissapointed in you");
                break;
			case ShowResult.Failed:
                Debug.Log("I swear this has never happened to me before");
                break;
        }


    }

    // Update is called once per frame
    void Update()
    {
    }



}
