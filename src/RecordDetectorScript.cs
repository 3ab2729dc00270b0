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
		// Any other collider entering, staying or leaving leaves the record's state as it is.
	}

	private void OnTriggerStay(Collider other)
	{
		if(other.CompareTag("45Record"))
		{
			recordDetected = true;
			currentRecord = other.gameObject;
		}
	}

	private void OnTriggerExit(Collider other)
	{
		if(other.gameObject == currentRecord)
		{
			recordDetected = false;
			currentRecord = null;
		}
	}

	public GameObject getCurrentRecord() {return currentRecord;}
}
