using UnityEngine;

/// <summary>
/// A jukebox sign (insert coin, no record) whose light blinks at a steady interval while asked to.
/// </summary>
public class JukeboxIndicatorLightScript : MonoBehaviour
{
	private Light myLight;
	private bool blinking;
	private float blinkInterval = 0.5f;
	private float blinkTimer;

	private void Start()
	{
		myLight = GetComponentInChildren<Light>();
		if(!myLight)
		{
			Debug.LogError("JukeboxIndicatorLight:: Cannot find light!");
		}
	}

	private void Update()
	{
		if(blinking)
		{
			blinkTimer -= Time.deltaTime;
			if(blinkTimer <= 0.0f)
			{
				myLight.enabled = !myLight.enabled;
				blinkTimer = blinkInterval;
			}
		}
	}

	public void startBlinking()
	{
		blinking = true;
	}

	public void stopBlinking()
	{
		blinking = false;
		blinkTimer = 0.0f;
		myLight.enabled = false;
	}
}
