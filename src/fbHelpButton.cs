/*
 * Opens a fixed help web page in the browser when clicked.
 */
using UnityEngine;

public class fbHelpButton : MonoBehaviour {



    void OnMouseDown()
    {
        Application.OpenURL("https://social.example/puzzle-help/?hc_ref=SEARCH&fref=nf");
    }
}
