/*
 * Runs the game-over screen. When the game signals that it is over, this hides the score HUD,
 * switches the music, may request an interstitial ad, and after two seconds shows the screen and
 * backdrop. Once the screen reports that it is shown, Update counts the score label up toward the
 * final score. When the label lands on a score above the stored best, it plays the new-record
 * animation and saves the new best. Reset clears this state for the next game.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;

public class GameOverScreenController : MonoBehaviour {

    public UILabel scoreLabel;
    public UILabel bestScoreLabel;
    public GameObject playAgainButton;
    public GameObject shareButton;
	public GameObject leaderboardButton;


    public GameObject newRecord;
    public GameObject newRecordParticleEffect;

    float scoreCounter;

    bool alreadyShown;
    bool okToAnimateLabels;

	int interstitialAdCounter;



    void Start()
    {
        alreadyShown = false;
        scoreCounter = 0;
		interstitialAdCounter = 0;

        // Subscribed once for the object's lifetime and removed in OnDestroy.
        GameCore.Game.OnGameOverChanged += HandleOnGameOverChanged;
    }



    void OnEnable()
    {
		// Platforms not listed in either branch keep whatever state the buttons were last set to.
		if (Application.platform == RuntimePlatform.OSXWebPlayer || Application.platform == RuntimePlatform.WindowsPlayer || Application.platform == RuntimePlatform.WindowsEditor || Application.platform == RuntimePlatform.WindowsWebPlayer) {
			shareButton.SetActive(false);
			leaderboardButton.SetActive(false);
		} else if (Application.platform == RuntimePlatform.Android) {
			shareButton.SetActive(true);
			leaderboardButton.SetActive(true);
		}
    }

	void OnDisable()
	{
		GoogleMobileAdsScript.DestroyInterstitial();
	}

    public void Reset()
    {
        okToAnimateLabels = false;
        alreadyShown = false;
        scoreCounter = 0;
        scoreLabel.text = "";
        newRecord.SetActive(false);
    }

    void SetBestScore()
    {
        if (GameCore.Game.Score > GameCore.Game.BestScore) {
            GameCore.Game.BestScore = GameCore.Game.Score;
        } 
    }

    void Update()
    {
        if (!okToAnimateLabels)
            return;

        if(GameCore.Game.IsGameOver && !GameCore.Game.IsPaused)
        {                    
            // Each frame closes 10% of the remaining gap: for a score of 100 the counter goes 0,
            // 10, 19, 27.1 and so on.
            scoreCounter = Mathf.Lerp(scoreCounter, GameCore.Game.Score, 0.1f);
            
            // The snap is needed because the lerp never quite reaches the target, and the record
            // check below requires exact equality.
            if (scoreCounter >= GameCore.Game.Score - 0.5f) {
               scoreCounter = GameCore.Game.Score;
            }

            scoreLabel.text = string.Format("{0}", (int)(scoreCounter));
            bestScoreLabel.text = string.Format("{0}", GameCore.Game.BestScore);
       

            // alreadyShown limits this to once per game; SetBestScore also makes Score stop
            // exceeding BestScore, since the getter rereads the saved value.
            if (GameCore.Game.Score > GameCore.Game.BestScore  && scoreCounter == GameCore.Game.Score && !alreadyShown ) {
                ShowNewRecordIconAnimation();
                SetBestScore();
                alreadyShown = true;

            }
        }
    }

    void ShowNewRecordIconAnimation()
    {
        newRecord.SetActive(true);
        newRecord.transform.localScale = new Vector3(6f, 6f, 6f);
        newRecord.transform.DOScale(new Vector3(1f, 1f, 1f), 0.55f).OnComplete(ActivateParticle);
        
        newRecord.GetComponent<TweenAlpha>().ResetToBeginning();
        newRecord.GetComponent<TweenAlpha>().Play();
    }

    public void ActivateParticle()
    {
        newRecordParticleEffect.SetActive(true);
        newRecordParticleEffect.GetComponent<ParticleSystem>().renderer.sortingOrder = 20;
        SoundAndMusicController.PlaySFX(SFX.newrecord);
    }

    void OnDestroy()
    {
        GameCore.Game.OnGameOverChanged -= HandleOnGameOverChanged;
    }

    void HandleOnGameOverChanged (bool isGameOver)
    {
        if(!isGameOver) return;

        StartCoroutine(DelayShowGameOverScreen());

        GameCore.Hero.heroMovement.fingerGlow.SetActive(false);

        ScreenController.GetScreen(ScreenKey.ScoreHUD).SetActive(false);
        SoundAndMusicController.PlayBGM(BGM.gameover,false);

		interstitialAdCounter++;
		// Random.Range with int arguments excludes the upper bound and gives 1 to 4. So the first
		// game over after a request has a one-in-four chance of requesting an ad, and the fourth
		// one always does; the count then restarts at 0.
		if (interstitialAdCounter >= Random.Range(1,5)) {
			GoogleMobileAdsScript.StartRequestInterstitial();
			interstitialAdCounter = 0;
		}

        if (GameCore.Game.Score <= 0) {
            GooglePlayGamesController.UnlockAchievement(AchievementType.NO_CANDY);
        }
    }


    IEnumerator DelayShowGameOverScreen()
    {
        yield return new WaitForSeconds(2f);

        ScreenController.ShowScreen(ScreenKey.GameOver, EnableLabelAnimation);
        BlackAlphaController.Show();
    }

    public void OnPlayAgainClick()
    {
        BlackAlphaController.Hide();
        ScreenController.HideScreen(ScreenKey.GameOver);
        GameCore.StartGame();
        SoundAndMusicController.PlaySFX(SFX.button);
        SoundAndMusicController.PlayBGM(BGM.run_amok, true);
    }

    public void HideAllScreens()
    {
        BlackAlphaController.Hide();
        ScreenController.HideScreen(ScreenKey.GameOver);
    }

    void EnableLabelAnimation()
    {   
        okToAnimateLabels = true;
    }

    public void PlayButtonSFX()
    {
        SoundAndMusicController.PlaySFX(SFX.button);
    }
}
