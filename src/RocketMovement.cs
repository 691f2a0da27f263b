/*
 * Moves a rocket each frame along its local left axis at a fixed speed, after Initialize turns it
 * to face away from its RocketLocation side and starts a rocking tween on its sprite. Update skips
 * all motion while isStop is set; during game over or pause it pauses the particles once and plays
 * them again on resume. The rocking alternates two DOTween rotations through OnComplete callbacks
 * and stops once a swing ends during pause or game over, unless Initialize runs again.
 */
using DG.Tweening;
using UnityEngine;

public class RocketMovement : MonoBehaviour
{
    public float maxSpeed;
    public GameObject rocketSpriteObject;
    public ParticleSystem particle;
    public RocketLocation rocketLocation;
    public bool isStop;

    private float speed;
    private bool isAlreadyPaused = false;

    private void Start()
    {
        Initialize();
    }

    private void OnEnable()
    {
        isStop = false;
    }

    private void OnDisable()
    {
        isStop = true;
        // Disabling also resets the RocketView on this object, so a re-enabled rocket starts
        // clean.
        GetComponent<RocketView>().Reset();
    }

    private void SetRotation()
    {
        // Translate works in local space, so RIGHT (0) travels toward world -x, LEFT (180) toward
        // +x, TOP (+90) downward and BOTTOM (-90) upward.
        switch (rocketLocation)
        {
            case RocketLocation.TOP:
                gameObject.transform.localRotation = Quaternion.Euler(0,0, +90);
                break;

            case RocketLocation.BOTTOM:
                gameObject.transform.localRotation = Quaternion.Euler(0, 0, - 90);
                break;

            case RocketLocation.LEFT:
                gameObject.transform.localRotation = Quaternion.Euler(0, 0, 180);
                break;

            case RocketLocation.RIGHT:
                gameObject.transform.localRotation = Quaternion.Euler(0, 0,  0);
                break;

        }
    }

    public void Initialize()
    {
        // Speed is set only here, so it stays at maxSpeed until the next Initialize.
        speed = maxSpeed;
        isAlreadyPaused = false;
        isStop = false;
        SetRotation();
        UpRotation();
    }

    /// <summary>
    /// isStop is checked first, so a stopped rocket never pauses its particles; they are paused
    /// once per pause and play again when the game resumes.
    /// </summary>
    void Update()
    {
        if(isStop)
            return;

        if(GameCore.Game.IsGameOver || GameCore.Game.IsPaused)
        {
            if(!isAlreadyPaused)
            {
                particle.Pause();
                isAlreadyPaused = true;
            }
            return;
        }

        if(isAlreadyPaused)
        {
            particle.Play();
            isAlreadyPaused = false;
        }

        Follow();
    }

    void Follow()
    {
       FollowTarget();
    }

    void FollowTarget()
    {
        // Scaling by deltaTime makes speed a distance per second, independent of frame rate.
        transform.Translate(Vector3.left * speed * Time.deltaTime);
    }

    void UpRotation()
    {
        if (GameCore.Game.IsGameOver || GameCore.Game.IsPaused )
            return;

        // Each swing lasts 0.35 seconds and its completion starts the opposite swing.
        rocketSpriteObject.transform.DOLocalRotate(new Vector3(0, 0, gameObject.transform.rotation.z - 3), .35f)
            .SetEase(Ease.InBack).OnComplete(DownRotation);
    }

    void DownRotation()
    {
        if (GameCore.Game.IsGameOver || GameCore.Game.IsPaused)
            return;

        rocketSpriteObject.transform.DOLocalRotate(new Vector3(0, 0, gameObject.transform.rotation.z + 3), .35f).
           SetEase(Ease.InBack).OnComplete(UpRotation);
    }
}
