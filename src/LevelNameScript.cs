using UnityEngine;
using UnityEngine.UI;
public class LevelNameScript : MonoBehaviour {

	// Use this for initialization
	void Start () {
        // Scene names are level numbers, so scene "12" shows "Level: 12".
        gameObject.GetComponent<Text>().text ="Level: "+ Application.loadedLevelName;
    }   

    // Update is called once per frame
   
    void Update () {
           
	}
}
