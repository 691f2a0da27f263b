using UnityEngine;
using DG.Tweening;

/// <summary>
/// This is the controller for the ScoreHUD gameobject.
/// This provides the properties that this gameobject
/// should have.
/// </summary>
public class ScoreHUDController : MonoBehaviour
{
	// public data members
	public UILabel scoreLabel;
	public GameObject ZensaViaLogo;
	
	private Vector3 showPosition;
	private Vector3 hidePosition;
	
	/// <summary>
	/// This handle lets a running punch be stopped before a new one starts.
	/// </summary>
	private Tween scorePunchTween;

	/// <summary>
	/// Invoked after the gameobject is instantiated.
	/// </summary>
	void Start ()
	{
		showPosition = transform.position;
		// The hide position is 1 unit to the left of the position placed in the scene.
		hidePosition = new Vector3(transform.position.x - 1, transform.position.y, transform.position.z);
		transform.position = hidePosition;

		GameCore.Game.OnGameOverChanged += HandleOnGameOverChanged;
	}

	/// <summary>
	/// Raises the destroy event.
	/// Removed the event when the score HUD component
	/// is also destroyed.
	/// </summary>
	void OnDestroy()
	{
		GameCore.Game.OnGameOverChanged -= HandleOnGameOverChanged;
	}

	/// <summary>
	/// Raises the game over changed event.
	/// Hides the score label when the game is over,
	/// and shows it otherwise.
	/// </summary>
	void HandleOnGameOverChanged(bool isGameOver)
	{
		if(isGameOver)
		{
			HideScoreLabel();
		}else
		{
			ShowScoreLabel();
		}
	}

	/// <summary>
	/// Raises the enable event.
	/// This invokes the active of the Label score
	/// to continuously update the value of the score
	/// when the score change callback has been invoked.
	/// </summary>
	void OnEnable ()
	{
		scoreLabel.text = "" + GameCore.Game.Score;
		// The -= in OnDisable removes this handler, because delegates made from the same method
		// compare as equal.
		GameCore.Game.OnScoreChanged += OnScoreChanged;
		
		if(Application.platform == RuntimePlatform.OSXWebPlayer || Application.platform == RuntimePlatform.WindowsPlayer || Application.platform == RuntimePlatform.WindowsEditor || Application.platform == RuntimePlatform.WindowsWebPlayer)
		{
			ZensaViaLogo.SetActive(true);
		}else if(Application.platform == RuntimePlatform.Android)
		{
			ZensaViaLogo.SetActive(false);
		}
	}

	/// <summary>
	/// Raises the disable event.
	/// Removes the callback function of the on score change event.
	/// </summary>
	void OnDisable ()
	{
		scoreLabel.text = "" + GameCore.Game.Score;
		GameCore.Game.OnScoreChanged -= OnScoreChanged;
	}

	/// <summary>
	/// Called when the score changes.
	/// This method re-renders the score label each time the 
	/// counter is increment before the score label is popped
	/// once again for animation purposes.
	/// </summary>
	/// <param name="score">Score.</param>
	void OnScoreChanged (int score)
	{
		scoreLabel.text = "" + GameCore.Game.Score;
		
		PopLabel();
	}

	/// <summary>
	/// Show the score label for viewing purposes.
	/// This animation simulates some bounce upon the value of the
	/// score has to be rendered on the screen.
	/// </summary>
	void PopLabel()
	{
		if(scorePunchTween != null)
		{
			if(scorePunchTween.IsPlaying())
			{
				// Killing the punch mid-way would leave the scale inflated, so it is set back to 1
				// before the next punch starts.
				scorePunchTween.Kill();
				scoreLabel.gameObject.transform.localScale = new Vector3(1f, 1f, 1f);
			}
		}
		
		// The punch size equals the current scale, which the reset above keeps at 1 while a punch
		// is running.
		scorePunchTween = scoreLabel.gameObject.transform.DOPunchScale(scoreLabel.gameObject.transform.localScale, 1f, 2, 1f);
	}
	
	/// <summary>
	/// Shows the score label.
	/// </summary>
	void TweenIn()
	{
		ShowScoreLabel();
	}

	/// <summary>
	/// Hides the score label.
	/// </summary>
	void TweenOut()
	{
		HideScoreLabel();
	}

	/// <summary>
	/// Shows the score label.
	/// </summary>
	public void ShowScoreLabel()
	{
		this.gameObject.SetActive(true);
		transform.position = showPosition;
		// The banner follows the HUD's visibility, so every show or hide of the score shows or
		// hides the ad as well.
		GoogleMobileAdsScript.ShowBanner();
	}

	/// <summary>
	/// Hides the score label.
	/// </summary>
	public void HideScoreLabel()
	{
		this.gameObject.SetActive(false);
		GoogleMobileAdsScript.HideBanner();
	}
}
