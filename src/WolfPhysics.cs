/*
 * While another collider stays inside this trigger, casts a ray toward it and logs a hit within 2
 * units.
 */
using UnityEngine;

public class WolfPhysics : MonoBehaviour {

	void HIt(Vector3 direction)
	{
		Vector3 origin = transform.position;
		Debug.DrawRay(origin , direction, Color.blue);
		RaycastHit hit ;
		if (Physics.Raycast (origin, direction.normalized * 5f, out hit, 2f)) 
		{
			Debug.Log("Hit");
		}
	}
	
	void OnTriggerStay(Collider other)
	{		
		Vector3 direction = other.transform.position - transform.position;
		HIt(direction);
	}

}
