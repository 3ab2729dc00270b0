using UnityEngine;

public class TutorialEnderScript : MonoBehaviour 
{
	// Use this for initialization
	private void Start () 
	{
	
	}
	
	// Update is called once per frame
	private void Update () 
	{
	
	}

	private void OnTriggerEnter(Collider other)
	{
		//Check to see if it is the player. Only they can trigger the change, no records.
		if(other.gameObject.CompareTag("Player"))
		{
			// Returns to the main menu after the fade to black finishes.
			other.gameObject.GetComponent<PlayerInteractionScript>().fadeOut("mainMenu");
		}
	}
}
