/*
 * Camera helper published through the static Instance set in Awake. It shakes the camera with a
 * DOTween position punch on request. From Update it shows the hero's DEAD behavior once per game
 * over, and that is rearmed when a new game starts.
 */
using UnityEngine;
using DG.Tweening;

public class Tk2dCameraController : MonoBehaviour
{
	private static Tk2dCameraController instance = null;
	public static Tk2dCameraController Instance
	{
		get
		{
			return instance;
		}
	}
	
	public tk2dCamera camera;
	
	public UISprite deathEffectSprite;
	
	private bool isDoneCheckingCameraEffect;
	
	private void Awake()
	{
		instance = this;
		isDoneCheckingCameraEffect = false;
		GameCore.Game.OnGameOverChanged += HandleOnGameOverChanged;
	}
	
	private void OnDestroy()
	{
		GameCore.Game.OnGameOverChanged -= HandleOnGameOverChanged;
	}
	
	private void HandleOnGameOverChanged (bool isGameOver)
	{
		if (isGameOver == true)
		{
			return;
		}
		
		isDoneCheckingCameraEffect = false;
	}
	
	private void ZoomInCamera()
	{
		float currentZoom = tk2dCamera.Instance.ZoomFactor;
		
		// Each call moves the zoom 5% of the remaining way toward 4, so a zoom of 1 becomes 1.15.
		tk2dCamera.Instance.ZoomFactor = Mathf.Lerp(currentZoom, 4.0f, 0.05f);
	}
	
	public void ShakeCamera()
	{
		transform.DOPunchPosition(new Vector3(0.5f, 0.5f, 0), 0.5f, 5, 1);
	}
	
	private void Update()
	{
		if (GameCore.Game.IsGameOver == false || GameCore.Game.IsPaused == true)
		{
			return;
		}
		
		if (isDoneCheckingCameraEffect == false)
		{
			GameCore.Hero.ShowBehavior(HeroBehavior.DEAD);
			isDoneCheckingCameraEffect = true;
		}
		
	}
}
