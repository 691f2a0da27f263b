/*
 * Drives a full-screen backdrop object through static calls that reach the one registered
 * instance, either fading it with its TweenAlpha or switching it on or off at once.
 */
using UnityEngine;

public class BlackAlphaController : MonoBehaviour {

    private static BlackAlphaController instance = null;
    public GameObject bg;

    public static BlackAlphaController Instance
    {
        get { return instance; }
    }


    void Awake()
    {
        // Each static method goes through this field, so calls must come after this component's
        // Awake has run.
        instance = this;
        // The backdrop is switched on first so that the reverse fade in Hide plays on an active
        // object.
        instance.bg.SetActive(true);

        Hide();
    }

    public static void Show()
    {
        instance.bg.GetComponent<TweenAlpha>().ResetToBeginning();
        instance.bg.GetComponent<TweenAlpha>().Play();
    }

    public static void Hide()
    {
        instance.bg.GetComponent<TweenAlpha>().ResetToBeginning();
        instance.bg.GetComponent<TweenAlpha>().PlayReverse();
    }

    public static void ShowInstant()
    {
        instance.bg.GetComponent<TweenAlpha>().ResetToBeginning();
        instance.bg.SetActive(true);
    }

    public static void HideInstant()
    {
        instance.bg.GetComponent<TweenAlpha>().ResetToBeginning();
        instance.bg.SetActive(false);
    }
}
