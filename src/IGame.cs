/*
 * Declares the state that game scripts share: the score and best score, four flags, events for
 * score and game-over changes, and lists of gameplay objects, enemies, rockets and five enemy
 * collections.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The game state that the scripts reach through GameCore.Game.
/// </summary>
public interface IGame
{
	event System.Action<int> OnScoreChanged;
	event System.Action<bool> OnGameOverChanged;

	int Score { get; set; }
	int BestScore { get; set; }
	bool IsGameOver { get; set; }
	bool IsPaused { get; set; }
	/// <summary>
	/// RocketTimer skips its countdown until this is true, and also while IsGameOver or IsPaused is
	/// true.
	/// </summary>
	bool IsDoneRendering { get; set; }

	List<GameObject> GameplayObjects { get; }
	List<GameObject> Enemies { get; }
	List<GameObject> Rockets { get; }
	List<GameObject> Enemy1Collection { get; }
	List<GameObject> Enemy2Collection { get; }
	List<GameObject> Enemy3Collection { get; }
	List<GameObject> Enemy4Collection { get; }
	List<GameObject> Enemy5Collection { get; }

	void AddGameplayObjects(GameObject objectToAdd);
	void AddEnemy(GameObject enemy);
	void AddRocket(GameObject rocket);
	void RemoveGameplayObject(GameObject objectToRemove);
}
