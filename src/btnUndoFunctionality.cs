/*
 * Undoes drawn lines when this object is clicked, and pins the object at local position (-1, 0, 0)
 * every frame.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;

public class btnUndoFunctionality : MonoBehaviour {


    private void OnMouseUp()
    {
        StartCoroutine(UndoMe());
    }


    IEnumerator UndoMe()
    {

        GameObject[] Lines = GameObject.FindGameObjectsWithTag("Line");

        // With no tagged lines there is nothing to undo.
        if (Lines.Length == 0)
        {
            yield break;
        }

        for (int i = 0; i < Lines.Length; i++)
        {
            // Lines with no children are removed in the same pass.
            if(Lines[i].transform.childCount<=0)
            {
                Destroy(Lines[i]);
            }
        }
        // The last element of the array is destroyed now. After a 0.1-second wait the last two are
        // destroyed, but only when at least two lines were found.
        Destroy(Lines[Lines.Length - 1]);
        yield return new WaitForSeconds(0.1f);

        if(Lines.Length>1)
        {
            Destroy(Lines[Lines.Length - 1]);
            Destroy(Lines[Lines.Length - 2]);
        }

      
    }

    void Update()
    {


        transform.localPosition = new Vector3(-1, 0, 0);
    }


}
