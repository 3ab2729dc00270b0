/*
 * Spins its object by the spin vector in degrees every frame, which by default is one degree about
 * z.
 */
using UnityEngine;

public class MenuRecordScript : MonoBehaviour {
	
	public Vector3 spin = new Vector3(0,0,1);

	void Start() { }
	
	void Update() 
	{ 
		transform.Rotate(spin);
	}
}
