using UnityEngine;

/// <summary>
/// Holds the options chosen in the main menu. It outlives level loads, and there is only ever one:
/// a copy built when the main menu loads again removes itself, so the stored values stay.
/// </summary>
public class GameOptionsManagerScript : MonoBehaviour
{
	public static GameOptionsManagerScript instance;

	public enum eAudioModes
	{
		STEREO,
		SURROUND
	}

	// Starts at MouseLookScript's own default.
	private float mouseSensitivity = 15.0f;
	private eAudioModes audioMode = eAudioModes.SURROUND;

	private void Awake()
	{
		if(instance != null && instance != this)
		{
			Destroy(gameObject);
			return;
		}
		instance = this;
		DontDestroyOnLoad(gameObject);
	}

	public float getMouseSensitivity()
	{
		return mouseSensitivity;
	}

	public void setMouseSensitivity(float newSensitivity)
	{
		mouseSensitivity = newSensitivity;
	}

	public eAudioModes getAudioMode()
	{
		return audioMode;
	}

	public void setAudioMode(eAudioModes newAudioMode)
	{
		audioMode = newAudioMode;
	}
}
