/*
 * Turns each level button into a lock indicator. The button's object name is both its label and
 * the PlayerPrefs key checked every frame: a value of 1 shows it red and clickable, anything else
 * dark blue and disabled.
 */
using UnityEngine;
using UnityEngine.UI;

public class ButtonManager : MonoBehaviour {

	// Use this for initialization
	void Start () {

		// Level 1 is unlocked on every start.
		PlayerPrefs.SetInt("1",1);
	}
	
	// Update is called once per frame
	void Update () {
        transform.GetChild(0).GetComponent<Text>().text = this.name;

        if(PlayerPrefs.GetInt(this.name)==1)
        {
            this.GetComponent<Image>().color = Color.red;

            this.transform.GetChild(0).GetComponent<Text>().color = Color.red;
            this.GetComponent<Button>().enabled = true;
        }
        else
        {
            this.GetComponent<Image>().color = new Color(0,0,0.5f);

            this.transform.GetChild(0).GetComponent<Text>().color = new Color(0, 0, 0.5f); ;
            this.GetComponent<Button>().enabled = false ;
         

        }
	}
}
