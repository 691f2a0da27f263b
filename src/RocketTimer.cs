using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Counts down in frames, as PowerUpTimer does, then sends one parked rocket across the field.
/// </summary>
public class RocketTimer : MonoBehaviour
{
	private float counter;

	/// <summary>
	/// Parks every rocket and starts the countdown to the first one.
	/// </summary>
	public void StartRocket()
	{
		foreach (GameObject rocket in GameCore.Game.Rockets)
		{
			rocket.GetComponent<RocketView>().Reset();
		}

		ResetTime();
	}

	private void ResetTime()
	{
		// Between 300 and 600 Update calls.
		counter = Random.Range(300f, 600f);
	}

	private void Update()
	{
		if (GameCore.Game.IsDoneRendering == false)
		{
			return;
		}

		if (GameCore.Game.IsGameOver == true || GameCore.Game.IsPaused == true)
		{
			return;
		}

		if (counter > 0)
		{
			counter--;
			return;
		}

		List<GameObject> parked = new List<GameObject>();
		foreach (GameObject rocket in GameCore.Game.Rockets)
		{
			if (rocket.activeSelf == false)
			{
				parked.Add(rocket);
			}
		}

		if (parked.Count > 0)
		{
			GameObject launched = parked[Random.Range(0, parked.Count)];
			launched.SetActive(true);
			launched.GetComponent<RocketMovement>().Initialize();
		}

		ResetTime();
	}
}
