using UnityEngine;


// This is a test of how to make an interactable object without using inheritance...
// I chose to go the other way.

public class InteractableNoInheritance : MonoBehaviour 
{
	// This is pre-configured in the editor. This is used for screen text.
	public string interactionString;

	bool objectHighlighted = false;
	
	protected Color highlightColor;
	
	/// <summary>
	/// Highlight tint is pale yellow at full alpha.
	/// </summary>
	public void Awake ()
	{
		highlightColor.r = 1.0f;
		highlightColor.g = 1.0f;
		highlightColor.b = 0.80f;
		highlightColor.a = 1.0f;
	}
	
	// Use this for initialization
	public void Start () 
	{
	}
	
	// Update is called once per frame
	public void Update () 
	{
		// Highlight lasts one frame: the flag is cleared after tinting, so highlightObject must be
		// called every frame to keep it.
		if (objectHighlighted)
		{
			Renderer[] rs = gameObject.GetComponentsInChildren<Renderer>();
			foreach (Renderer r in rs)
			{
				r.material.color = highlightColor;
			}
			objectHighlighted = false;
		}
		else
		{
			Renderer[] rs = gameObject.GetComponentsInChildren<Renderer>();
			foreach (Renderer r in rs)
			{
				r.material.color = Color.white;
			}			
		}
	}
	
	public void highlightObject()
	{
		objectHighlighted = true;
	}
	
	public void interact()
	{
		Debug.Log ("Look at me, I am a child object and am interacting.");
	}
	
}
