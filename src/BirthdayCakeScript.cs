using UnityEngine;

/// <summary>
/// The birthday cake, brought out through the cake door onto the table.
/// </summary>
public class BirthdayCakeScript : MonoBehaviour
{
	private Animation myAnimation;

	private void Start()
	{
		myAnimation = GetComponentInChildren<Animation>();
		if(!myAnimation)
		{
			Debug.LogError("BirthdayCake:: Cannot find animation!");
		}
	}

	public void moveTheCake()
	{
		myAnimation.Play("MoveCake");
	}
}
