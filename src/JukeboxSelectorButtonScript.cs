/*
 * Handles one letter or digit button on the jukebox's selection panel. Awake chooses numeric or
 * alpha interaction from selectionValue, and Start finds the jukebox and the tagged child mesh,
 * parent, label and light. interact forwards the value to JukeboxScript, whose answer decides
 * whether the button stays pressed, and JukeboxScript later calls popButton to release it.
 */
using UnityEngine;

public class JukeboxSelectorButtonScript : InteractableObjectArchetype {

	public Material regularMaterial;
	public Material selectedMaterial;
	private bool selected;
	//for a/v feedback when pressed
	private float animationSpeedOn = 5.0f;
	private float animationSpeedOff = -10.0f;
	private GameObject jukebox;
	private TextMesh buttonLabel;
	public string selectionValue = string.Empty;
	private Transform buttonMesh;
	private Transform buttonParent;
	private Light buttonLight;
	private bool isNumericSelection;
	public AudioClip buttonPressSound;
	public AudioClip buttonFailToPressSound;
	public AudioClip buttonPopSound;
	
	public override void Awake() {
		// Only a single digit from 0 to 9 counts as numeric; any other value registers the button
		// as an alpha selector.
		if(	selectionValue == "1" || selectionValue == "2" || selectionValue == "3" || selectionValue == "4" || 
				selectionValue == "5" || selectionValue == "6" || selectionValue == "7" || selectionValue == "8" || 
				selectionValue == "9" || selectionValue == "0") 
		{
			isNumericSelection = true;
			myInteractionID = PlayerInteractionScript.eInteractionID.jukeboxNumericSelector;
		}
		else 
		{
			myInteractionID = PlayerInteractionScript.eInteractionID.jukeboxAlphaSelector;
		}
		interactionString = "Selection " + selectionValue;
	}

	// Use this for initialization
	public override void Start () {
		
		//get my base class, super, up-cast
		base.Start();
		
		jukebox = GameObject.FindGameObjectWithTag("Jukebox");
		if(!jukebox) {
			Debug.LogError("SelectorButton:: Cannot find Jukebox!");
		}
		
		buttonLabel = gameObject.GetComponentInChildren<TextMesh>();
		if(!buttonLabel) {
			Debug.LogError("Cannot find button label!");
		}
		
		//find the right children
		Transform[] myChildren = gameObject.GetComponentsInChildren<Transform>();
		foreach(Transform child in myChildren) {
			if(child.CompareTag("SelectorButton")) {
				buttonMesh = child;
			}
			else if(child.CompareTag("SelectorButtonParent")) {
				buttonParent = child;
			}
		}
		
		buttonLight = GetComponentInChildren<Light>();
		if(!buttonLight) {
			Debug.LogError("Cannot find button light!");
		}
		
		if(!buttonMesh || !buttonParent) {
			Debug.LogError("Cannot find child SelectorButton mesh or SelectorButtonParent!");
		}
		
		//set initial visuals
		buttonMesh.renderer.material = regularMaterial;
		buttonLabel.text = selectionValue;
		selected = false;
		buttonLight.enabled = false;
	}
	
	// Update is called once per frame
	public override void Update () {
		
		//call super, the parent, upcast
		base.Update();
	}
	
	public override void interact() {
		if(isNumericSelection) 
		{
			// selectionValue is a single digit here, so the conversion yields 0 to 9; for example,
			// "7" gives 7.
			selected = jukebox.GetComponent<JukeboxScript>().setNumericSelection(System.Convert.ToInt32(selectionValue));
		}
		else 
		{
			selected = jukebox.GetComponent<JukeboxScript>().setAlphaSelection(selectionValue);
		}
		// selected mirrors the jukebox's answer. A refused press only plays the fail sound and
		// changes none of the visuals here.
		if(selected)
		{
			audio.clip = buttonPressSound;
			audio.Play();
			buttonParent.animation["PressButton"].speed = animationSpeedOn;
			buttonParent.animation.Play("PressButton");
			buttonMesh.renderer.material = selectedMaterial;
			buttonLight.enabled = true;
		}
		else
		{
			audio.clip = buttonFailToPressSound;
			audio.Play();
		}
	}
	
	public void popButton()
	{
		// Only a selected button reacts, so the pop sound and reverse animation never play for a
		// button that was not pressed.
		if(selected)
		{
			selected = false;
			audio.clip = buttonPopSound;
			audio.Play();
			buttonParent.animation["PressButton"].speed = animationSpeedOff;
			buttonParent.animation.Play("PressButton");
			buttonMesh.renderer.material = regularMaterial;
			buttonLight.enabled = false;
		}
	}
}
