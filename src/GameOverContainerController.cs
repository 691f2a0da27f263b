/*
 * Resets the game-over screen each time this container is disabled.
 */
using UnityEngine;

public class GameOverContainerController : MonoBehaviour {

    public GameOverScreenController gameOverScreenController;

    void OnDisable()
    {
        gameOverScreenController.Reset();
    }
}
