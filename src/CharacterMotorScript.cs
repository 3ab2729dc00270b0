using UnityEngine;

/// <summary>
/// Walks the player along its own right and forward by the move axes while control is on.
/// </summary>
public class CharacterMotorScript : MonoBehaviour
{
	private bool canControl = true;
	// World units per second at full axis.
	private float walkSpeed = 4.0f;

	private void Update()
	{
		if(canControl)
		{
			Vector3 move = transform.right * Input.GetAxis("Horizontal") + transform.forward * Input.GetAxis("Vertical");
			transform.position = transform.position + move * walkSpeed * Time.deltaTime;
		}
	}

	public void enableControl()
	{
		canControl = true;
	}

	public void disableControl()
	{
		canControl = false;
	}
}
