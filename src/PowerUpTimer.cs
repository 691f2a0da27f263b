/*
 * Schedules when a power-up candy reappears. A random countdown ticks once per unpaused frame
 * after rendering finishes; at zero it respawns the super-speed or ghost candy and restarts the
 * countdown. Any game-over change also restarts the countdown.
 */
using UnityEngine;

public class PowerUpTimer : MonoBehaviour
{
	private float counter;
	
	private bool stoppedCandy;
	
	private void Start()
	{
		GameCore.Game.OnGameOverChanged += OnGameOver;
	}
	
	private void OnDestroy()
	{
		GameCore.Game.OnGameOverChanged -= OnGameOver;
	}

	private void OnGameOver(bool isGameOver)
	{
		if (GameCore.Game.IsDoneRendering == true)
		{
			StartPowerup();
		}
	}
	
	
	public void StartPowerup()
	{	
		ResetTime();
	}
	
	public void StopPowerup()
	{
		ResetTime();
	}
	
	private void ResetTime()
	{
		// Counted in frames, so 1300 is about 22 seconds at 60 frames per second.
		counter = Random.Range(1300f, 2000f);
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

		if (counter > 0 )
		{
			counter--;
		} else {
			if (true == stoppedCandy)
			{
				return;
			}
			
			// Integer Range excludes its maximum, so 11 to 19 (9 values) prefers super speed and 1
			// to 10 prefers ghost; the other candy is used when the hero already has that power.
			var randomizer = Random.Range(1, 20);

			if (randomizer > 10)
			{
				if (false == GameCore.Hero.heroMovement.isFast)
				{
					GameCore.CandySuperSpeed.RandomizePosition();
				} else {
					GameCore.CandyGhost.RandomizePosition();
				}
			} else {
				if (false == GameCore.Hero.isInGhostMode)
				{
					GameCore.CandyGhost.RandomizePosition();
				} else {
					GameCore.CandySuperSpeed.RandomizePosition();
				}
			}
				
			ResetTime();
		}
	}
}
