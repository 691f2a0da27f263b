/*
 * Runs the opening sequence. The cat sprite tweens to a fixed local position over 1.5 seconds,
 * then plays its "cat" clip. When the clip ends, the black sprite fades in and the Main scene
 * loads once it is fully opaque.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;

public class SplashScreenController : MonoBehaviour {

	public tk2dSpriteAnimator catSprite;
	public tk2dSprite black;

	float alphaCounter;
	bool isOkToFade;
	// Use this for initialization
	void Start () {

		alphaCounter = 0;
		isOkToFade = false;

		var endPosition = new Vector3(-6.673351E-03f, -1.371021E-01f, this.catSprite.gameObject.transform.localPosition.z);

		this.catSprite.gameObject.transform.DOLocalMove(endPosition, 1.5f , false).OnComplete(ShowDrasazoSignAnimation);

	}

	void ShowDrasazoSignAnimation(){
		catSprite.Play("cat");
		catSprite.AnimationCompleted = ShowFade;

	}

	void ShowFade(tk2dSpriteAnimator sprite, tk2dSpriteAnimationClip clip) {

		black.gameObject.SetActive(true);

		StartCoroutine(FadeChecker());

	}

	IEnumerator FadeChecker (){

		// Update advances the fade only after this flag is set.
		isOkToFade = true;

		while (black.color.a < 1){
			yield return null;
		}

		GoToNextScene();
		
	}

	// Update is called once per frame
	void Update () {
	
		if (!isOkToFade)
			return;

		// At 0.01 per frame, reaching alpha 1 takes 100 frames, about 1.7 seconds at 60 fps.
		alphaCounter += 0.01f;

		black.color = new Color(255, 255, 255, alphaCounter); 

		Debug.Log(black.color.a);

	}

	#region Handlers

	public void GoToNextScene(){
		Application.LoadLevel ("Main");
	}

	#endregion

	
}
