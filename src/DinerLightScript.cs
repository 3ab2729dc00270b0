using UnityEngine;

/// <summary>
/// A diner table light, switched by the light switch.
/// </summary>
public class DinerLightScript : MonoBehaviour
{
	public void turnOnLight()
	{
		light.enabled = true;
	}

	public void turnOffLight()
	{
		light.enabled = false;
	}
}
