/*
 * Loads the saved speed, handling and brake upgrade values for one car when the object wakes,
 * falling back to the configured minimums for any value never saved.
 */
using UnityEngine;
using UnityEngine.UI;

public class MainMenuCarScript : MonoBehaviour 
{
	public int carIndex;
	float defMaxSpeed;
	float defHandling;
	float defMaxBrake;

	public float currentUpgradeSpeed;
	public float currentUpgradeHandling;
	public float currentUpgradeBrake;

	public float mintUpgradeSpeed;
	public float minUpgradeHandling;
	public float minUpgradeBrake;

	public float maxUpgradeSpeed;
	public float maxUpgradeHandling;
	public float maxUpgradeBrake;

	void Awake () 
	{
		// Keys are built from carIndex; for example, carIndex 2 reads CAR2SPEED, CAR2HANDLING and
		// CAR2BRAKES, so each car needs a distinct index.
		if (PlayerPrefs.HasKey ("CAR"+carIndex.ToString()+"SPEED")) {
			currentUpgradeSpeed = PlayerPrefs.GetFloat ("CAR"+carIndex.ToString()+"SPEED");
		} else {
			currentUpgradeSpeed = mintUpgradeSpeed;
		}
		if (PlayerPrefs.HasKey ("CAR"+carIndex.ToString()+"HANDLING")) {
			currentUpgradeHandling = PlayerPrefs.GetFloat ("CAR"+carIndex.ToString()+"HANDLING");
		} else {
			currentUpgradeHandling = minUpgradeHandling;
		}
		if (PlayerPrefs.HasKey ("CAR"+carIndex.ToString()+"BRAKES")) {
			currentUpgradeBrake = PlayerPrefs.GetFloat ("CAR"+carIndex.ToString()+"BRAKES");
		} else {
			currentUpgradeBrake = minUpgradeBrake;
		}
	}

	void Update () 
	{

	}
}
