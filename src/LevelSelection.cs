/*
 * Drives the level-select menu. It pages through the level panels and plays a curtain animation
 * before loading the chosen level. It also opens the exit panel on Escape and grants 100 starting
 * stars once.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class LevelSelection : MonoBehaviour
{

    double time = 0;
    public Animation curtain;
    string btnLevelname;
    public GameObject[] LevelPanels;
    public GameObject levelselectionpanel, shoppanel,ExitPanel,startScreen;
    int page;

    void Start()
    {
        Screen.sleepTimeout = SleepTimeout.NeverSleep;

       

        page = 0;
       
        // StartingStars is 0 only before the first grant, so the 100 stars are given once for as
        // long as PlayerPrefs keeps the flag.
        if (PlayerPrefs.GetInt("StartingStars") == 0)
        {
            PlayerPrefs.SetInt("Stars", 100);
            PlayerPrefs.SetInt("StartingStars", 1);
        }
    }



    public void btnLevelSelect()
    {

        // The clicked button's object name is the scene to load, the same name ButtonManager uses
        // as its unlock key.
        btnLevelname = EventSystem.current.currentSelectedGameObject.name;
        curtain.Play("CurtainClosure");
        // Starts the delay: Update subtracts 0.1 × deltaTime each frame, so 0.1 reaches 0 after
        // about one second, which gives the curtain time to close.
        time = 0.1;

    }


    public void btnLeft()
    {
            // The page stays within 0 to LevelPanels.Length - 1. Every panel is hidden and then
            // only the current one is shown.
            if (page > 0)
            {
                page--;
            }
            foreach (GameObject k in LevelPanels)
            {
                k.SetActive(false);
            }
            LevelPanels[page].SetActive(true);

    }

    public void btnRight()
    {
            if (page < LevelPanels.Length - 1)
            {
                page++;
            }
            foreach (GameObject k in LevelPanels)
            {
                k.SetActive(false);
            }
            LevelPanels[page].SetActive(true);
   
    }


    // Update is called once per frame
    void Update()
    {

        // Escape opens the exit panel only from the start screen, not while level selection or the
        // shop is open.
        if(Input.GetKeyDown(KeyCode.Escape)&&!levelselectionpanel.active&&!shoppanel.active)
        {
            startScreen.SetActive(false);
            ExitPanel.SetActive(true);
        }

        if (time <= 0.1)
        {
            time -= 0.1 * Time.deltaTime;

        }
        if (time <= 0)
        {

            // Before any selection btnLevelname is null, so the falling time loads nothing.
            if (btnLevelname != null)
            {
				Application.LoadLevel(btnLevelname);
            }
        }
    }
}
