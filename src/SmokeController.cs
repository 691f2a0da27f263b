using UnityEngine;
using System.Collections;

public class SmokeController : MonoBehaviour {

	public ParticleSystem cloud1;
	public ParticleSystem cloud2;

	void OnEnable()
	{
		// Start the smoke rings and additional clouds.
		cloud1.gameObject.SetActive(true);
		cloud2.gameObject.SetActive(true);
		
		// Set the default sorting layer of the particle system.
		cloud1.renderer.sortingLayerName = "EffectFront";
		cloud2.renderer.sortingLayerName = "EffectFront";
		cloud1.Play();
		cloud2.Play();
		
		StartCoroutine("CheckIfAlive");
	}

	IEnumerator CheckIfAlive ()
	{
		while(true) {
			yield return new WaitForSeconds(0.5f);
			// Hides only once both clouds, with their child systems, are finished.
			if(!cloud1.IsAlive(true) && !cloud2.IsAlive(true))
			{
				// Deactivating stops this coroutine only at its next yield, so both clouds below
				// are still switched off.
				this.gameObject.SetActive(false);

				cloud1.gameObject.SetActive(false);
				cloud2.gameObject.SetActive(false);

				break;
			}
		}
	}
}
