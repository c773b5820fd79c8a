/*
 * Puts the game into line-drawing mode when this object is clicked. The click enables one drawing
 * component on the main camera, chosen by the scene's numeric name. It also sets the shared _flag
 * and switches the selection sprites from remove to line. While the flag or the line sprite is on,
 * each frame removes LineRemoval from every object tagged removal, so deleting by click stops.
 * Scene names must parse as integers, or Start throws.
 */
using UnityEngine;

public class LineTool : MonoBehaviour
{
    /// <summary>
    /// Static, so it is shared by all instances and survives scene loads; this class only ever sets
    /// it to true.
    /// </summary>
    public static bool _flag = false;
    public GameObject MainCamera;
    int LevelNumber;
    // Use this for initialization
    void Start()
    {
        MainCamera = GameObject.Find("Main Camera");
        LevelNumber = int.Parse(Application.loadedLevelName);

        // For scene numbers outside this list, the tool's x is moved to 2, keeping y and z.
        if(LevelNumber != 134 && LevelNumber != 135 && LevelNumber != 136 && LevelNumber != 138 && LevelNumber != 141 && LevelNumber != 142 && LevelNumber != 143 && LevelNumber != 144 && LevelNumber != 147 && LevelNumber != 170)
        transform.position = new Vector3(2, transform.position.y, transform.position.z);
    }

    void OnMouseDown()
    {
        // The branches are checked in order: scene 215 skips the first two and gets the black
        // drawer, and scene 250 gets DrawingMouseLine.
        if (LevelNumber <= 200)
        {
            MainCamera.GetComponent<DrawingMouseLine1_200>().enabled = true;
        }
        else if (LevelNumber > 200 && LevelNumber <= 300 && LevelNumber != 215)
        {
            MainCamera.GetComponent<DrawingMouseLine>().enabled = true;
        }
        else if (LevelNumber == 215)
        {
            MainCamera.GetComponent<DrawingMouseLineBlack>().enabled = true;

        }
        else if (LevelNumber > 300)
        {
            MainCamera.GetComponent<DrawingMouseLine300Onwards>().enabled = true;

        }

        _flag = true;
        GameObject.Find("remove_Selection").GetComponent<SpriteRenderer>().enabled = false;
        GameObject.Find("line_Selection").GetComponent<SpriteRenderer>().enabled = true;
    }

    // Update is called once per frame
    void Update()
    {
        if (_flag == true || GameObject.Find("line_Selection").GetComponent<SpriteRenderer>().enabled == true)
        {
            GameObject[] removal;
            removal = GameObject.FindGameObjectsWithTag("removal");
            for (int i = 0; i < removal.Length; i++)
            {
                // Only the component is destroyed, so tagged objects stay in the scene but no
                // longer respond to clicks.
                Destroy(removal[i].GetComponent<LineRemoval>());
            }
        }
    }    
}
