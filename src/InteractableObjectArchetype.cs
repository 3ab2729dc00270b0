using UnityEngine;


// NOTE: Audio clips that are to be played by the player need to be placed inside of the Audio folder.



// This is the base level class that is intended to be inherited by all classes that are
// intended to represent objects in the level that the player controller can interact with.

// PART 1:	Required overrides.
// These are all required to be overridden for any class that inherits.

// void Awake --- This must set the following values:
// 	- Interaction string
// 	- Interaction type (see enum)
// The above variables are used to determine what we see on screen when we interact with
// an object and how the object behaves on interaction

// Void Start()

// Void Update()
// We have made the Update() function virtual				

// Void interact()

// PART 2:	Things that you should know on interactions.

// The interactions are set up in the archetype.

// The visible interaction is set in the awake function called.

// The player highlights the object through the highlightObject() function.
// This is done each frame.

// The interaction itself is handled by the interact() override.


public abstract class InteractableObjectArchetype : MonoBehaviour 
{
	// Utility variable for highlighting
	private bool objectHighlighted = false;
	
	// Enum Established as a mirroring of Player's interaction scripting
	protected PlayerInteractionScript.eInteractionID myInteractionID;
	
    // This enum and variable mirror the player scripting
	public enum eExaminationType
	{
		REGULAR,
		LATERAL_ONLY,
		VERTICAL_ONLY,
		FIXED
	}
	protected eExaminationType examinationType;

	// This enum and variable mirror the player scripting
	public enum eInteractionType
	{
		STATIC,
		PICKUP
	}
	protected eInteractionType interactionType;


	protected AudioClip[] pickupSounds;
	protected AudioClip[] putDownSounds;
	protected bool hasBeenPickedUp = false;
	private bool objectPickedUp = false;
	
	// This variable will control the object's rotation
	private Transform examinationRotation;

	
	// Used for Highlighting

	protected Material myHighlightMaterial;
	protected Cubemap highlightCubemap;
	protected Color myHighlightColor;
	
	protected Renderer[] childRenderers;
	protected Material[] childMaterials;
	protected Material[] childHighlightMaterials;
    protected Shader[] childShaders;

	protected Texture[] childTextures;
    protected Texture[] childNormals;
	protected Color[] childColors;

    public string interactionString = "<DEFAULT INTERACTION STRING>"; // Needs to be overridden in the scripting...
	
	protected float examinationScale = 1.0f; // Needs to be overridden in the scripting...	
	
	/// <summary>
	/// Calling base.Awake logs the error, so overrides must not call it.
	/// </summary>
	public virtual void Awake()
	{
		// This code is added to ensure that the person overriding InteractableObjectArchetype
		// Has overridden Awake()
		Debug.LogError("InteractableObjectArchetype:: You forgot to implement Awake function in a child object");
	}
	
	public virtual void Start () 
	{
		// Blue reflection and specular tint at half alpha for the shared highlight material.
		myHighlightColor = new Color(0.0f, 0.11f, 0.54f, 0.5f);

		myHighlightMaterial = Resources.Load("MyHighlightMaterial") as Material;

		if (!myHighlightMaterial)
		{
			Debug.LogError("Cannot find MyHighlightMaterial!");
		}
		highlightCubemap = Resources.Load("TestCubemap") as Cubemap;
		if (!highlightCubemap)
		{
			Debug.LogError("cannot find cubemap!");
		}
		// If either resource failed to load this line still runs and throws on the null material.
		myHighlightMaterial.SetTexture("_Cube", highlightCubemap);
		myHighlightMaterial.SetColor("_ReflectColor", myHighlightColor);
		myHighlightMaterial.SetColor("_SpecColor", myHighlightColor);
		myHighlightMaterial.SetColor("_Color", Color.white);
		myHighlightMaterial.SetFloat ("_Shininess", 0.01f);
		
		// Arrays are sized for all renderers but filled only for untagged ones, so entries beyond
		// index stay null.
		Renderer[] renderers = gameObject.GetComponentsInChildren<Renderer>();

		childMaterials = new Material[renderers.Length];
		childHighlightMaterials = new Material[renderers.Length];
		childShaders = new Shader[renderers.Length];

		childTextures = new Texture[renderers.Length];
		childNormals = new Texture[renderers.Length];

		childColors = new Color[renderers.Length];

		int index = 0;
		
		foreach (Renderer r in renderers)
		{
			// NoHighlight renderers are skipped and do not advance index; Update must skip the
			// same ones so indices line up.
			if (!r.CompareTag("NoHighlight")) // means any texts we attached
			{
				childMaterials[index] = r.material;
				childHighlightMaterials[index] = new Material(myHighlightMaterial);
				childShaders[index] = r.material.shader;
				childTextures[index] = r.material.mainTexture;
				
				if (r.material.HasProperty("_BumpMap"))
				{
                    childNormals[index] = r.material.GetTexture("_BumpMap");
                }
				else
				{
					childNormals[index] = null;
				}
				childColors[index] = r.material.color;
                index++;
			}
		}
		
		// The last child tagged ExaminationRotation wins if several exist.
		Transform[] children = GetComponentsInChildren<Transform>();
		foreach (Transform t in children)
		{
			if (t.CompareTag("ExaminationRotation"))
			{
				examinationRotation = t;
			}
		}

        // Only pickups examined with rotation need this child; FIXED and STATIC objects may leave
        // it null.
        if (examinationRotation == null && interactionType == eInteractionType.PICKUP && examinationType != eExaminationType.FIXED)
		{
			Debug.LogError("InteractableObject:: Cannot locate child ExaminationRotation on interactable object of type PICKUP! Add one!");
		}
	}
	// Update is called once per frame
    public virtual void Update () 
	{
        // Here we highlight the item
        if (objectHighlighted && !objectPickedUp)
		{
			Renderer[] rs = gameObject.GetComponentsInChildren<Renderer>();
			int index = 0;
			foreach (Renderer r in rs)
			{
				// Renderers tagged 3DTextLabel keep their own material, but were cached in Start, so
				// they still take their slot in the cached arrays.
				if (r.CompareTag("3DTextLabel"))
				{
					index++;
				}
				else if (!r.CompareTag("NoHighlight"))
				{
					// Each highlighted renderer has its own copy of the highlight material, made in
					// Start and re-fed its cached colour, texture and normal map. The copy is changed
					// directly, since reading r.material after assigning it clones a new one each frame.
					r.material = childHighlightMaterials[index];
					childHighlightMaterials[index].SetColor("_Color", childColors[index]);
					childHighlightMaterials[index].SetTexture("_MainTex", childTextures[index]);
					if (childNormals[index]) //make sure not null
					{
					childHighlightMaterials[index].SetTexture("_BumpMap", childNormals[index]);
					}
					else
					{
						childHighlightMaterials[index].SetTexture("_BumpMap", null );
					}

					index++;
				}
			}
			// Clearing the flag makes the highlight last a single frame unless re-requested.
			objectHighlighted = false;
		}
        // Here we un-highlight the item
        else
		{
			Renderer[] rs = gameObject.GetComponentsInChildren<Renderer>();	
			int index = 0;
			foreach (Renderer r in rs)
			{
				if (!r.CompareTag("NoHighlight"))
				{
					// Restoring the cached material each frame the object isn't highlighted undoes
					// the swap made above.
					r.material = childMaterials[index];
					r.material.shader = childShaders[index];
					index++;
				}
			}			
		}
	}
	
	public void highlightObject()
	{
		objectHighlighted = true;   
	}

	/// <summary>
	/// While picked up, Update never highlights, even if highlightObject is called.
	/// </summary>
	public void pickupItem()
	{
		objectPickedUp = true;
		playPickupSound();		
	}
	public void setDownItem()
	{
		objectPickedUp = false;
		playPutDownSound();
	}
	
	public virtual void interact()
	{
		Debug.LogError("InteractableObjectArchetype:: You forgot to implement the override of interact() function in one of your child classes.");
	}
	
	// Required by the Player Controller
	public PlayerInteractionScript.eInteractionID getInteractionID()
	{
		return myInteractionID;
	}
	
	// Required by the Player Controller
	public float getExaminationScale()
	{
		return examinationScale;
	}

	// Required by the Player Controller	
	public eExaminationType getExaminationType()
	{
		return examinationType;
	}

	// Required by the Player Controller		
	public eInteractionType getInteractionType()
	{
		return interactionType;
	}
	public Transform getExaminationRotation()
	{
		return examinationRotation;
	}
	
	public void playPickupSound()
	{
		hasBeenPickedUp = true;
		// A null array is skipped silently; the arrays are null for objects whose Start does not
		// fill them.
		if (pickupSounds != null )
		{
			audio.clip = pickupSounds[Random.Range(0,pickupSounds.Length)]; 
			audio.Play();
		}
	}
	public void playPutDownSound()
	{
		// The put-down sound plays only once per pickup, since hasBeenPickedUp is cleared here and
		// set only by playPickupSound.
		if (hasBeenPickedUp && putDownSounds != null)
		{
			hasBeenPickedUp = false;
			audio.clip = putDownSounds[Random.Range(0,putDownSounds.Length)];
			audio.Play();
		}
	}
}
