/*
 * Draws a semi-transparent crosshair at the screen centre with OnGUI. It switches between an idle
 * and an active texture and alpha whenever activateReticle or deactivateReticle is called.
 */
using UnityEngine;

public class ReticuleScript : MonoBehaviour {

	public Texture2D activeReticleTexture;
	public Texture2D unactiveReticleTexture;
	private Rect positionUnactive;
	private Rect positionActive;
	private bool reticleActive;
	private Color reticleColor;
	private float reticleScale = 1.0f;

	// Use this for initialization
	private void Start() {
	
		Screen.showCursor = false;
		// Both rects centre their texture; for a 32-pixel texture on a 1920-wide screen, x = (1920
		// - 32) / 2 = 944. Only the idle rect applies reticleScale.
		positionUnactive = new Rect((Screen.width - unactiveReticleTexture.width*reticleScale) / 2, (Screen.height - unactiveReticleTexture.height*reticleScale) / 2, unactiveReticleTexture.width*reticleScale, unactiveReticleTexture.height*reticleScale);
		positionActive = new Rect((Screen.width - activeReticleTexture.width) / 2, (Screen.height - activeReticleTexture.height) / 2, activeReticleTexture.width, activeReticleTexture.height);
		
		reticleColor.r = 1;
		reticleColor.g = 1;
		reticleColor.b = 1;
		reticleColor.a = 0.5f;
	}
	
	// Update is called once per frame
	private void Update() {
	
	}

	private void OnGUI()
	{
		if(reticleActive)
		{
			GUI.color = reticleColor;
			GUI.DrawTextureWithTexCoords(positionActive, activeReticleTexture, new Rect(0.0f, 0.0f, 1.0f, 1.0f));
		}
		else
		{
			GUI.color = reticleColor;
			GUI.DrawTextureWithTexCoords(positionUnactive, unactiveReticleTexture, new Rect(0.0f, 0.0f, 1.0f, 1.0f));
		}
	}
	
	public void activateReticle()
	{
		reticleActive = true;
		// Alpha rises from 0.5 to 0.7 while active, so the crosshair looks brighter over an
		// interactable.
		reticleColor.a = 0.7f;
	}
	
	public void deactivateReticle()
	{
		reticleActive = false;
		reticleColor.a = 0.5f;
	}
}
