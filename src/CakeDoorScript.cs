using UnityEngine;

/// <summary>
/// The door in the table that the birthday cake comes out through.
/// </summary>
public class CakeDoorScript : MonoBehaviour
{
	private Animation myAnimation;

	private void Start()
	{
		myAnimation = GetComponentInChildren<Animation>();
		if(!myAnimation)
		{
			Debug.LogError("CakeDoor:: Cannot find animation!");
		}
	}

	public void openTheDoor()
	{
		myAnimation.Play("OpenDoor");
	}
}
