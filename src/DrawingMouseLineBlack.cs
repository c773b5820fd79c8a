using UnityEngine;

/// <summary>
/// Draws like DrawingMouseLine1_200; the main camera of level 215 carries it.
/// </summary>
public class DrawingMouseLineBlack : DrawingMouseLine1_200
{
}
