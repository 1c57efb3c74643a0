using UnityEngine;

/// <summary>
/// Sits on the Finish object and ends the race for the car that comes through it: CarPlayer ends
/// the race, and each other car that arrives first takes the next place.
/// </summary>
public class FinishLine : MonoBehaviour {

	void OnTriggerEnter(Collider other) {
		if (other.name == "CarPlayer")
		{
			GameTimer.isGameEnd = true;
		}
		else if (GameTimer.isGameEnd == false)
		{
			if (GameTimer.isFirst == false)
			{
				GameTimer.isFirst = true;
			}
			else if (GameTimer.issecond == false)
			{
				GameTimer.issecond = true;
			}
			else
			{
				GameTimer.isThird = true;
			}
		}
	}
}
