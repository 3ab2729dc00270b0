using UnityEngine;

/// <summary>
/// Shows green while a 45Record is inside the trigger and red otherwise, and exposes that record.
/// </summary>
public class RecordDetectorScript : MonoBehaviour {

	private bool recordDetected;
	private GameObject currentRecord;

	// Use this for initialization
	private void Start() 
	{
	
	}
	
	// Update is called once per frame
	private void Update() 
	{
		if(recordDetected)
		{
			renderer.material.color = Color.green;
		}
		else
		{
			renderer.material.color = Color.red;
		}
	}

	private void OnTriggerEnter(Collider other)
	{
		if(other.CompareTag("45Record"))
		{
			recordDetected = true;
			currentRecord = other.gameObject;
		}
		else
		{
			// Any other collider entering clears a record that may still be inside; OnTriggerStay
			// sets it again while the record remains.
			recordDetected = false;
			currentRecord = null;
		}
	}

	private void OnTriggerStay(Collider other)
	{
		if(other.CompareTag("45Record"))
		{
			recordDetected = true;
			currentRecord = other.gameObject;
		}
		else
		{
			recordDetected = false;
			currentRecord = null;
		}
	}

	private void OnTriggerExit(Collider other)
	{
		// Any collider leaving clears the state, even if it was not the record.
		recordDetected = false;
		currentRecord = null;
	}

	public GameObject getCurrentRecord() {return currentRecord;}
}
