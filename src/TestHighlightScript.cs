/*
 * Tints every child renderer with a specular highlight while H is held, and restores the saved
 * materials once it is released. Start stores each child's material, shader, texture and color by
 * index. Update refetches the renderers every frame and reads those saved values by the same
 * index, so it relies on the child order and count seen in Start.
 */
using UnityEngine;

public class TestHighlightScript : MonoBehaviour {

	bool highlight;
	Material myHighlightMaterial;
	Color myHighlightColor;
	
	Renderer[] childRenderers;
	Material[] childMaterials;
	Shader[] childShaders;
	Texture[] childTextures;
	Color[] childColors;
	
	// Use this for initialization
	void Start () 
	{	
		// A bluish specular tint at half alpha.
		myHighlightColor = new Color(0, 0.11f, 0.54f, 0.5f);

		myHighlightMaterial = new Material(Shader.Find("Specular"));
		myHighlightMaterial.SetColor("_SpecColor", myHighlightColor);
		myHighlightMaterial.SetColor("_Color", Color.white);
		myHighlightMaterial.SetFloat("_Shininess", 0.01f);
		
		Renderer[] renderers = gameObject.GetComponentsInChildren<Renderer>();
		Debug.Log("Found " + renderers.Length + " child renderers");
		
		childMaterials = new Material[renderers.Length];
		childShaders = new Shader[renderers.Length];
		childTextures = new Texture[renderers.Length];
		childColors = new Color[renderers.Length];
		
		int count = 0;
		foreach(Renderer childRenderer in renderers)
		{
			// Reading Renderer.material yields a per-renderer instance, and that instance is what
			// gets stored and later restored.
			childMaterials[count] = childRenderer.material;
			childShaders[count] = childRenderer.material.shader;
			childTextures[count] = childRenderer.material.mainTexture;
			childColors[count] = childRenderer.material.color;
			count++;
		}
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(Input.GetKey(KeyCode.H))
		{
			highlight = true;
		}
		else
		{
			highlight = false;
		}

		if(highlight)
		{
			Renderer[] renderers = gameObject.GetComponentsInChildren<Renderer>();
		
			int count = 0;
			foreach(Renderer childRenderer in renderers)
			{
				// This runs again every frame while H is held. It reapplies this child's saved
				// color and texture so the child keeps its look under the specular shader.
				childRenderer.material = myHighlightMaterial;
				childRenderer.material.shader = Shader.Find("Specular");
				childRenderer.material.SetColor("_SpecColor", myHighlightColor);
				childRenderer.material.SetColor("_Color", childColors[count]);
				childRenderer.material.SetFloat("_Shininess", 0.01f);
				childRenderer.material.SetTexture("_MainTex", childTextures[count]);
				count++;
			}
		}
		else
		{
			Renderer[] renderers = gameObject.GetComponentsInChildren<Renderer>();
		
			int count = 0;
			foreach(Renderer childRenderer in renderers)
			{
				// Every frame that H is not held, the stored material instance and shader are put
				// back.
				childRenderer.material = childMaterials[count];
				childRenderer.material.shader = childShaders[count];
				count++;
			}
		}
	}
}
