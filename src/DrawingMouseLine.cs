using UnityEngine;

/// <summary>
/// Draws like DrawingMouseLine1_200; the main camera of levels 201 to 300 carries it.
/// </summary>
public class DrawingMouseLine : DrawingMouseLine1_200
{
}
