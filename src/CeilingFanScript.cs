using UnityEngine;

/// <summary>
/// A ceiling fan that spins about its up axis while on; fans start on.
/// </summary>
public class CeilingFanScript : MonoBehaviour
{
	private bool fanOn = true;
	// Degrees per frame, as the menu record turns.
	private float spinStep = 6.0f;

	private void Update()
	{
		if(fanOn)
		{
			transform.Rotate(0.0f, spinStep, 0.0f);
		}
	}

	public void turnFanOn()
	{
		fanOn = true;
	}

	public void turnFanOff()
	{
		fanOn = false;
	}
}
