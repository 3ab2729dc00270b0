using UnityEngine;

// MouseLook rotates the transform based on the mouse delta.
// Minimum and Maximum values can be used to constrain the possible rotation
   
public class MouseLookScript : MonoBehaviour
{
	#region FIELDS
	// set to 1 for aim, 10 for casual look
	private float mouseSensitivity = 15.0f;
	// maximum angle for look at
	private float pitchBounds = 65.0f;
	// rotation values
	private float rotationY = 0.0f;
	// start mask true
	private bool canLook = true;
	/// <summary>
	/// When on, yaw is tracked in rotationSum and limited to plus or minus panRestrictionAngle.
	/// </summary>
	private bool restrictPan = false;
	
	private float rotationSum = 0.0F;
	private float panRestrictionAngle = 30f;
	#endregion
	
	void Awake () {
		if(!Camera.main) 
		{
			Debug.LogError("MouseLookScript:: There is no Main Camera!");
		}
	}
	
	// Use this for initialization
	void Start () {
		// Stops physics from spinning the body so only mouse input turns it.
		if(rigidbody)
		{
			rigidbody.freezeRotation = true;
		}
		
		//set mouse sensitivity
		mouseSensitivity = GameOptionsManagerScript.instance.getMouseSensitivity();
	}

	// Update is called once per frame
	void Update () {
		// clipmask 
		if(canLook) 
		{
			float rotationX = Input.GetAxis("Mouse X") * mouseSensitivity;
			// turn our camera then move it up and down
			if(restrictPan)
			{
				if(rotationSum > panRestrictionAngle)
				{	
					// At the limit, only movement back toward the centre is counted, and the body
					// turns with it so that it stays in step with the sum.
					if(rotationX < 0.0F)
					{
						rotationSum += rotationX;
						transform.Rotate(0, rotationX, 0);
					}
				}
				else if(rotationSum < -panRestrictionAngle)
				{
					if(rotationX > 0.0F)
					{
						rotationSum += rotationX;
						transform.Rotate(0, rotationX, 0);
					}
				}
				else
				{
					// The sum may overshoot the limit by one frame's delta before clamping takes
					// hold.
					rotationSum += rotationX;
					transform.Rotate(0, rotationX, 0);
				}
			}
			else
			{
				transform.Rotate(0, rotationX, 0);
			}
			rotationY += Input.GetAxis("Mouse Y") * mouseSensitivity;
			// Pitch is clamped to 65 degrees each way; negated since Mouse Y up should tilt the
			// camera up.
			rotationY = Mathf.Clamp(rotationY, -pitchBounds, pitchBounds);
			Camera.main.transform.localEulerAngles = new Vector3(-rotationY, Camera.main.transform.localEulerAngles.y, 0);
		}
	}
	
	public void enableLook()
	{
		if(!canLook)
		{
			canLook = true;
		}
	}
	
	public void disableLook()
	{
		if(canLook)
		{
			canLook = false;
		}
	}
	
	public void enablePanRestriction(float maxAngleFromOrigin)
	{
		panRestrictionAngle = maxAngleFromOrigin;
		// The restriction is measured from the facing at the moment it is enabled.
		rotationSum = 0;
		restrictPan = true;
	}
	
	public void disablePanRestriction()
	{
		restrictPan = false;
	}
	
	public float getMouseSensitivity()
	{
		return mouseSensitivity;
	}

	public void setMouseSensitivity(float newSensitivity)
	{
		mouseSensitivity = newSensitivity;
	}
}
