/*
 * Pages through nine tutorial cards: each card hides every sprite, shows the ones for its topic
 * and sets the description text. A counter from 1 to 9 maps to the cards in a fixed order and
 * wraps at both ends, so Next and Previous cycle endlessly. Enabling the panel fades in the
 * backdrop and always starts at the drag card. OK hides the panel and fades the backdrop out, and
 * disabling hides all sprites again.
 */
using UnityEngine;

public class TutorialController : MonoBehaviour {

	/// <summary>
	/// Set in Awake; OnEnable reaches its fields through it.
	/// </summary>
	private static TutorialController instance = null;
	public static TutorialController Instance
	{
		get {return instance;}
	}



	public UISprite PointCandy;
	public UISprite SuperSpeedCandy;
	public UISprite GhostCandy;

	public UISprite Enemy1;
	public UISprite Enemy2;
	public UISprite Enemy3;
	public UISprite Enemy4;
	public UISprite Enemy5;

	public UISprite hand;
	public tk2dSpriteAnimator hero;

	public UILabel descriptionLabel;

	private int counter;


	void Awake()
	{
		instance = this;
	}
	
	
	void Start () {
		// Start runs after the first OnEnable, which has already set counter to 1.
		counter = 1;
	}
	
	private void ShowTutorial(TutorialType tutorialType)
	{
		// Clearing first means only the chosen card's objects stay visible.
		HideAllSprites();

		switch(tutorialType)
		{
		case TutorialType.DRAG:
			hand.gameObject.SetActive(true);
			hero.gameObject.SetActive(true);
			hand.gameObject.GetComponent<TweenPosition>().ResetToBeginning();
			hand.gameObject.GetComponent<TweenPosition>().Play();
			hero.gameObject.GetComponent<TweenPosition>().ResetToBeginning();
			hero.gameObject.GetComponent<TweenPosition>().Play();
		
			// The hero tween's finish handler restarts both tweens, so the drag demo loops for as
			// long as it is shown.
			EventDelegate.Add(hero.gameObject.GetComponent<TweenPosition>().onFinished, ResetAnimation);
			hero.Play("hero_walk_tutorial");

			descriptionLabel.text = "\n Drag finger on screen to move.";
			break;
			
		case TutorialType.POINT:
			PointCandy.gameObject.SetActive(true);
			descriptionLabel.text = "Collect this Candy to Earn Points.";
			break;
			
		case TutorialType.SUPERSPEED:
			SuperSpeedCandy.gameObject.SetActive(true);
			descriptionLabel.text = "Gives you crazy Speed.";
			break;
			
		case TutorialType.GHOST:
			GhostCandy.gameObject.SetActive(true);
			descriptionLabel.text = "Collect to be unaffected by anything.";
			break;
			
		case TutorialType.ENEMY1:
			Enemy1.gameObject.SetActive(true);
			descriptionLabel.text = "Jumps at a random direction";
			break;
			
		case TutorialType.ENEMY2:
			Enemy2.gameObject.SetActive(true);
			descriptionLabel.text = "Follows you wherever you go.";
			break;
			
		case TutorialType.ENEMY3:
			Enemy3.gameObject.SetActive(true);
			descriptionLabel.text = "Dont let it eat your candy! You will get a -1 point reduction when it does.";
			break;
			
		case TutorialType.ENEMY4:
			Enemy4.gameObject.SetActive(true);
			descriptionLabel.text = "This big dude follows you when you are near.";
			break;
			
		case TutorialType.ENEMY5:
			Enemy5.gameObject.SetActive(true);
			descriptionLabel.text = "This guy fires projectiles at you.";
			break;

		default :
			
			break;
		}
	}
	
	private void ResetAnimation()
	{
		hand.gameObject.GetComponent<TweenPosition>().ResetToBeginning();
		hand.gameObject.GetComponent<TweenPosition>().Play();
		hero.gameObject.GetComponent<TweenPosition>().ResetToBeginning();
		hero.gameObject.GetComponent<TweenPosition>().Play();
	}
	
	public void OnNextClick()
	{
		counter++;
		
		// Wrapping: Next on card 9 yields 10, which becomes 1.
		if(counter > 9) counter = 1;
		
		switch(counter)
		{
		case 1:
			ShowTutorial(TutorialType.DRAG);
			break;
			
		case 2:
			ShowTutorial(TutorialType.POINT);
			break;
			
		case 3:
			ShowTutorial(TutorialType.SUPERSPEED);
			break;
			
		case 4:
			ShowTutorial(TutorialType.GHOST);
			break;
			
		case 5:
			ShowTutorial(TutorialType.ENEMY1);
			break;
			
		case 6:
			ShowTutorial(TutorialType.ENEMY2);
			break;
			
		case 7:
			ShowTutorial(TutorialType.ENEMY3);
			break;
			
		case 8:
			ShowTutorial(TutorialType.ENEMY4);
			break;
			
		case 9:
			ShowTutorial(TutorialType.ENEMY5);
			break;
		}
	}
	
	public void OnPreviousClick()
	{
		counter--;
		
		// Wrapping: Previous on card 1 yields 0, which becomes 9.
		if(counter < 1) counter = 9;
		
		switch(counter)
		{
		case 1:
			ShowTutorial(TutorialType.DRAG);
			break;
			
		case 2:
			ShowTutorial(TutorialType.POINT);
			break;
			
		case 3:
			ShowTutorial(TutorialType.SUPERSPEED);
			break;
			
		case 4:
			ShowTutorial(TutorialType.GHOST);
			break;
			
		case 5:
			ShowTutorial(TutorialType.ENEMY1);
			break;
			
		case 6:
			ShowTutorial(TutorialType.ENEMY2);
			break;
			
		case 7:
			ShowTutorial(TutorialType.ENEMY3);
			break;
			
		case 8:
			ShowTutorial(TutorialType.ENEMY4);
			break;
			
		case 9:
			ShowTutorial(TutorialType.ENEMY5);
			break;
		}
		
	}


	public void OnOkClick()
	{
        SoundAndMusicController.PlaySFX(SFX.button);
		PopInScreen();
	}

    void OnDisable()
    {
        HideAllSprites();
    }    
	
	private void HideAllSprites()
	{
		PointCandy.gameObject.SetActive(false);
		SuperSpeedCandy.gameObject.SetActive(false);
		GhostCandy.gameObject.SetActive(false);
		
		Enemy1.gameObject.SetActive(false);
		Enemy2.gameObject.SetActive(false);
		Enemy3.gameObject.SetActive(false);
		Enemy4.gameObject.SetActive(false);
		Enemy5.gameObject.SetActive(false);

		hand.gameObject.SetActive(false);
		hero.gameObject.SetActive(false);
	}

	void OnEnable()
	{
		BlackAlphaController.Show();
		// Awake runs before OnEnable on the same object, so instance is already set here; the drag
		// card is shown and the counter is then reset to match it.
		instance.ShowTutorial(TutorialType.DRAG);
		instance.counter = 1;
	}

	private void PopInScreen()
	{
		// Disabling the panel triggers OnDisable, which hides all sprites.
		gameObject.SetActive(false);
		BlackAlphaController.Hide();
	}
}
