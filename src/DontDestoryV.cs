using UnityEngine;

/// <summary>
/// Holds what survives scene loads: the level chosen in the menu, read when the race loads.
/// </summary>
public class DontDestoryV : MonoBehaviour
{
	public static int currentLevel;
}
