/*
 * Start caches this object's TweenAlpha. TweenBack plays it in reverse and hides the object two
 * seconds later, so it needs Start to have run first.
 */
using UnityEngine;
using System.Collections;

public class DeathFlashController : MonoBehaviour {

	TweenAlpha tweenAlpha;
	// Use this for initialization
	void Start () {
		tweenAlpha = GetComponent<TweenAlpha>();	
	}
	
	public void TweenBack () {
		tweenAlpha.PlayReverse();

		StartCoroutine(HideDelay());
	}

	public IEnumerator HideDelay(){

		yield return new WaitForSeconds(2.0f);

		this.gameObject.SetActive(false);
	}
}
