using UnityEngine;

/// <summary>
/// Draws a line while the mouse button is held: each new pointer position is added to the line and
/// gets an erasable piece. On release the line gets a Rigidbody2D and stops growing.
/// </summary>
public class DrawingMouseLine1_200 : MonoBehaviour
{
	public Material lineMaterial;
	public GameObject emptyPos;
	GameObject line;
	LineRenderer lineRenderer;
	Vector3 lastPos;

	void Update()
	{
		Vector3 pos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
		pos.z = 0;

		if (Input.GetMouseButtonDown(0))
		{
			// A press that never moves leaves a line with no pieces.
			line = new GameObject("Line");
			line.tag = "Line";
			line.transform.parent = emptyPos.transform;
			lineRenderer = line.AddComponent<LineRenderer>();
			lineRenderer.material = lineMaterial;
			lineRenderer.positionCount = 0;
			lastPos = pos;
		}
		else if (Input.GetMouseButton(0) && line && pos != lastPos)
		{
			// The first move also adds the point where the press began.
			if (lineRenderer.positionCount == 0)
			{
				AddPoint(lastPos);
			}
			AddPoint(pos);
			lastPos = pos;
		}

		if (Input.GetMouseButtonUp(0) && line)
		{
			line.AddComponent<Rigidbody2D>();
			line = null;
		}
	}

	void AddPoint(Vector3 pos)
	{
		lineRenderer.positionCount++;
		lineRenderer.SetPosition(lineRenderer.positionCount - 1, pos);

		// A tap on a piece erases the whole line.
		GameObject piece = new GameObject("LinePiece");
		piece.tag = "removal";
		piece.transform.parent = line.transform;
		piece.transform.position = pos;
		piece.AddComponent<CircleCollider2D>();
		piece.AddComponent<LineRemoval>();
	}
}
