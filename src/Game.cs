/*
 * Holds the state of one game session: score, stored best score, game-over and rendering flags,
 * and lists of gameplay objects, rockets and enemies. Listeners subscribe through public events
 * whose accessors forward to private delegates, and the setters of Score, BestScore, IsGameOver
 * and IsDoneRendering raise those delegates after storing the value. Enemies are filed both in a
 * shared list and in a per-kind list chosen by the view component they carry. The best score lives
 * in PlayerPrefs, so the BestScore setter writes it out and the getter reads it back.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class Game : IGame {


    /// <summary>
    /// Private backing delegates for the events below; each stays null until a handler is added,
    /// which is why every raise is guarded by a null check.
    /// </summary>
    private System.Action<int> ScoreChanged;
    private System.Action<int> BestScoreChanged;
    private System.Action<bool> GameOverChanged;
    private System.Action<bool> DoneRenderingChanged;

    private System.Action<GameObject> GameplayObjectAdded;
    private System.Action<EnemyCollectionUpdateType> EnemyChanged;

    public event System.Action<int> OnScoreChanged
    {
        add
        {
            ScoreChanged += value;
        }
        remove
        {
            ScoreChanged -= value;
        }
    }

    public event System.Action<int> OnBestScoreChanged
    {
        add
        {
            BestScoreChanged += value;
        }
        remove
        {
            BestScoreChanged -= value;
        }
    }

    public event System.Action<bool> OnGameOverChanged
    {
        add
        {
            GameOverChanged += value;
        }
        remove
        {
            GameOverChanged -= value;
        }
    }

    public event System.Action<bool> OnDoneRenderingChanged
    {
        add
        {
            DoneRenderingChanged += value;
        }
        remove
        {
            DoneRenderingChanged -= value;
        }
    }

    public event System.Action<GameObject> OnGameplayObjectAdded
    {
        add
        {
            GameplayObjectAdded += value;
        }
        remove
        {
            GameplayObjectAdded -= value;
        }
    }

    public event System.Action<EnemyCollectionUpdateType> OnEnemyChanged
    {
        add
        {
            EnemyChanged += value;
        }
        remove
        {
            EnemyChanged -= value;
        }
    }

    int score;
    int bestScore;
    bool isGameOver;
    bool isPaused;
    bool isDoneRendering;

    List<GameObject> gameplayObjects;
    List<GameObject> enemies;
    List<GameObject> rockets;

    List<GameObject> enemy1Collection;
    List<GameObject> enemy2Collection;
    List<GameObject> enemy3Collection;
    List<GameObject> enemy4Collection;
    List<GameObject> enemy5Collection;


  
    /// <summary>
    /// Negative values are clamped, so setting -1 stores and reports 0.
    /// </summary>
    public int Score
    {
        get { return score; }
        set 
        { 
            score = value;

            if(score < 0) {
                score = 0;
            }

            if (ScoreChanged != null)
            {
                ScoreChanged(score);
            }
        }
    }

    public int BestScore
    {
        // Reads PlayerPrefs rather than the bestScore field, so it returns whatever Save last
        // wrote, or 0 when the key has never been stored.
        get { return PlayerPrefs.GetInt("BestScore"); }
        set 
        { 
            bestScore = value;

            if(BestScoreChanged != null)
            {
                BestScoreChanged(bestScore);
            }

            // Save runs after listeners are notified, so during the event they see the new value
            // through the argument but the old one through this getter.
            Save();
        }
    }

    public bool IsGameOver 
    {
        get {return isGameOver;}
        set 
        { 
            isGameOver = value;

            if(GameOverChanged != null)
            {
                GameOverChanged(isGameOver);
            }
        }
    }

    /// <summary>
    /// Unlike the other flags, setting this one raises no event.
    /// </summary>
    public bool IsPaused
    {
        get {return isPaused;}
        set {isPaused = value;}
    }

    public bool IsDoneRendering
    {
        get { return isDoneRendering; }
        set 
        { 
            isDoneRendering = value;

            if(DoneRenderingChanged != null)
            {
                DoneRenderingChanged(isDoneRendering);
            }
        }
    }

    public List<GameObject> GameplayObjects
    {
        get { return gameplayObjects; }
    }

    public List<GameObject> Enemies
    {
        get { return enemies; }
    }

    public List<GameObject> Rockets
    {
        get { return rockets; }
    }

    public List<GameObject> Enemy1Collection
    {
        get { return enemy1Collection; }
    }

    public List<GameObject> Enemy2Collection
    {
        get { return enemy2Collection; }
    }

    public List<GameObject> Enemy3Collection
    {
        get { return enemy3Collection; }
    }

    public List<GameObject> Enemy4Collection
    {
        get { return enemy4Collection; }
    }

    public List<GameObject> Enemy5Collection
    {
        get { return enemy5Collection; }
    }


    public Game()
    {
        gameplayObjects = new List<GameObject>();
        enemies = new List<GameObject>();
        rockets = new List<GameObject>();

        enemy1Collection = new List<GameObject>();
        enemy2Collection = new List<GameObject>();
        enemy3Collection = new List<GameObject>();
        enemy4Collection = new List<GameObject>();
        enemy5Collection = new List<GameObject>();

        // A new session starts in the game-over state until something sets IsGameOver to false.
        isGameOver = true;     

    }

    public void AddGameplayObjects(GameObject objectToAdd)
    {
        gameplayObjects.Add(objectToAdd); 
        if (GameplayObjectAdded != null)
        {
            GameplayObjectAdded(objectToAdd);
        }
    }

    /// <summary>
    /// The view components are tested in order and only the first match files the enemy in a
    /// per-kind list; an object with none of them goes only into the shared list.
    /// </summary>
    public void AddEnemy(GameObject enemy)
    {
        if(enemy.GetComponent<Enemy1View>() != null)
        {
            enemy1Collection.Add(enemy);
        }
        else if (enemy.GetComponent<Enemy2View>() != null)
        {
            enemy3Collection.Add(enemy);
        }
        else if (enemy.GetComponent<Enemy3View>() != null)
        {
            enemy2Collection.Add(enemy);
        }
        else if (enemy.GetComponent<Enemy4View>() != null)
        {
            enemy4Collection.Add(enemy);
        }
        else if (enemy.GetComponent<Enemy5View>() != null)
        {
            enemy5Collection.Add(enemy);
        }

        enemies.Add(enemy);

        if (EnemyChanged != null)
        {
            EnemyChanged(EnemyCollectionUpdateType.Add);
        }
    }

    public void AddRocket(GameObject rocket)
    {
        rockets.Add(rocket);
    }

    public void RemoveGameplayObject(GameObject objectToRemove)
    {
        gameplayObjects.Remove(objectToRemove);
    }

    /// <summary>
    /// Removes the first matching entry from the shared list only; the break ends the loop right
    /// after Remove, so the enumerator is never advanced over the changed list. The Remove event
    /// fires even when nothing matched.
    /// </summary>
    public void RemoveEnemy(GameObject enemySelected)
    {
        foreach(GameObject enemy in enemies)
        {
            if(enemy == enemySelected)
            {
                enemies.Remove(enemy);
                break;
            }
        }

        if (EnemyChanged != null)
        {
            EnemyChanged(EnemyCollectionUpdateType.Remove);
        }
    }

    public void ResetGameplayObjects()
    {
    }

    /// <summary>
    /// Clears only the shared list, leaves the per-kind lists and rockets as they are, and raises
    /// no event.
    /// </summary>
    public void RemoveAllEnemies()
    {
        if (enemies.Count > 0) {
            enemies.Clear();
        }

    }



    /// <summary>
    /// Persists bestScore at once and, on Android, also posts it to the leaderboard.
    /// </summary>
    void Save()
    {
        PlayerPrefs.SetInt("BestScore", bestScore);
        PlayerPrefs.Save();

        if (Application.platform == RuntimePlatform.Android)
        {
            GooglePlayGamesController.PostScoreToLeaderboard(bestScore);
        }
    }
}
