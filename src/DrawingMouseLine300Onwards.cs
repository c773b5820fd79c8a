using UnityEngine;

/// <summary>
/// Draws like DrawingMouseLine1_200; the main camera of levels above 300 carries it.
/// </summary>
public class DrawingMouseLine300Onwards : DrawingMouseLine1_200
{
}
