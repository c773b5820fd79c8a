/*
 * Colours this sprite every frame from the saved BallColor value, which addControllertoCamera sets
 * at random when a level starts.
 */
using UnityEngine;

public class MyColorGenerator : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
        // Values 0 to 7 map to red, green, blue, yellow, gray, magenta, cyan and black in turn.
        // Any other value leaves the current colour unchanged.
        if (PlayerPrefs.GetInt("BallColor")==0)


        {
            GetComponent<SpriteRenderer>().color = Color.red;
        }

        if (PlayerPrefs.GetInt("BallColor") == 1)
        {
            GetComponent<SpriteRenderer>().color = Color.green;
        }
        if (PlayerPrefs.GetInt("BallColor") == 2)
        {
            GetComponent<SpriteRenderer>().color = Color.blue;
        }
        if (PlayerPrefs.GetInt("BallColor") == 3)
        {
            GetComponent<SpriteRenderer>().color = Color.yellow;
        }

        if (PlayerPrefs.GetInt("BallColor") == 4)
        {
            GetComponent<SpriteRenderer>().color = Color.gray;
        }

        if (PlayerPrefs.GetInt("BallColor") == 5)
        {
            GetComponent<SpriteRenderer>().color = Color.magenta;
        }

        if (PlayerPrefs.GetInt("BallColor") == 6)
        {
            GetComponent<SpriteRenderer>().color = Color.cyan;
        }

        if (PlayerPrefs.GetInt("BallColor") == 7)
        {
            GetComponent<SpriteRenderer>().color = Color.black;
        }
    }
}
