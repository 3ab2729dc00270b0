using UnityEngine;

/// <summary>
/// Moves this object to whichever loudspeaker is closest to the player each frame, so the music
/// seems to come from the nearest speaker.
/// </summary>
public class TutorialMusicScript : MonoBehaviour 
{
	private GameObject[] loudSpeakers;
	private GameObject thePlayer;
	private GameObject nearestSpeaker;

	// Use this for initialization
	private void Start() 
	{
		loudSpeakers = GameObject.FindGameObjectsWithTag("TutorialLoudspeaker");
		if(loudSpeakers.Length == 0)
		{
			Debug.LogError("TutorialMusic:: Found zero loudspeakers!");
		}

		thePlayer = GameObject.FindGameObjectWithTag("Player");
		if(thePlayer == null)
		{
			Debug.LogError("TutorialMusic:: Cannot find player!");
		}
	}
	
	// Update is called once per frame
	private void Update() 
	{
		//Find the closest speaker and set its position to us
		float maxDistance = float.PositiveInfinity;
		foreach(GameObject theSpeaker in loudSpeakers)
		{
			float nextDistance = Vector3.Distance(thePlayer.transform.position, theSpeaker.transform.position);
			// Strict less-than keeps the first speaker found when two are equally far.
			if(nextDistance < maxDistance)
			{
				nearestSpeaker = theSpeaker;
				maxDistance = nextDistance;
			}
		}
		// With no speakers found, nearestSpeaker stays null and this line throws.
		transform.position = nearestSpeaker.transform.position;
	}
}
