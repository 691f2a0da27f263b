/*
 * On each enable, punches the vein's scale and grows the exclamation from 0.4 to full size over
 * one second, then hides itself.
 */
using UnityEngine;
using DG.Tweening;

public class StartleController : MonoBehaviour
{
    public GameObject vein;
    public GameObject exclamation;

    private void OnEnable()
    {

        Tween punchTween = vein.transform.DOPunchScale(vein.transform.localScale, 1, 10, 1);
        exclamation.transform.localScale = new Vector3(.4f, .4f, .4f);
        exclamation.transform.DOScale(new Vector3(1, 1, 1), 1);
        // Deactivating here means the next enable replays the effect from the start.
        punchTween.OnComplete(Hide);

    }

    private void Hide()
    {
        gameObject.SetActive(false);
    }

}
