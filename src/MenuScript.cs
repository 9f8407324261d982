using UnityEngine;

/// <summary>
/// Main menu script. General sets check when a level is complete.
/// </summary>
public class MenuScript : MonoBehaviour {

	public static bool check;
}
