// Stand-in for the vehicle asset: not the asset, only the fields that the scripts read. Nothing
// drives here; the host (example/Program.cs) sets the player's run from typed input.
using UnityEngine;

public class HR_PlayerHandler : MonoBehaviour
{
	public int nearMisses;
	public float speed;
	public float distance;
	public int score;
}

// The on-screen brake button; pressing is true while it is held.
public class RCC_UIController : MonoBehaviour
{
	public bool pressing;
}
