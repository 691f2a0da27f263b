using DG.Tweening;

public class StartleController : UnityEngine.MonoBehaviour
{
    public UnityEngine.GameObject vein;
    public UnityEngine.GameObject exclamation;

    private void OnEnable()
    {

        // Punching by the current scale swells the vein up to double size.
        DG.Tweening.Tween t = vein.transform.DOPunchScale(new UnityEngine.Vector3(vein.gameObject.transform.localScale.x, vein.gameObject.transform.localScale.y, vein.gameObject.transform.localScale.z), 1, 10, 1);
        // Reset on every enable so the grow restarts from 0.4 after Hide.
        exclamation.transform.localScale = new UnityEngine.Vector3(.4f, .4f, .4f);
        DG.Tweening.Tween t1 = exclamation.transform.DOScale(new UnityEngine.Vector3(1, 1, 1), 1);
        t.OnComplete(Hide);

    }

    private void Hide()
    {
        gameObject.SetActive(false);
    }

}
