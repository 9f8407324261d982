// Stand-in for the NGUI kit: not NGUI, only the two widgets that the scripts use. Nothing is drawn.
using System;
using UnityEngine;

public class UISprite : MonoBehaviour
{
	float fill;

	// Kept within 0..1 as NGUI keeps it, so a bar that grows by steps reaches exactly 1.
	public float fillAmount {
		get { return fill; }
		set { fill = Math.Clamp (value, 0f, 1f); }
	}
}

// Runs while enabled; General switches it off while the brake is held.
public class TweenRotation : MonoBehaviour
{
}
