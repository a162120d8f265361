/*
 * Tracks whether the player, inside this object's sphere trigger, can be seen and whether an
 * attack lands. Each physics step, the angle to the player picks a front or a backside raycast,
 * then a shorter ray applies damage when the global attack flag is set. Both flags reset when the
 * player leaves.
 */
using UnityEngine;
using UnityEngine.UI;

public class EyeSight : MonoBehaviour
{
	/// <summary>
	/// Full cone width in degrees; the test compares against half of it, so 110 means 55 degrees
	/// either side of forward.
	/// </summary>
	public float fieldOfViewAngle = 110f;    

	public bool playerInBoundry;    
	public bool playerInSight;                    


	SphereCollider col;          
	NavMeshAgent nav;                
	GameObject player;
    HorseLife horseLife;
  
	void Awake () {
		
        horseLife = GetComponent<HorseLife> ();
		col = GetComponent <SphereCollider>();
		nav = GetComponent <NavMeshAgent>();
		player = GameObject.FindGameObjectWithTag (Tags.Player);

	}

	void OnTriggerStay (Collider other){

		if (other.gameObject == player) {
			playerInBoundry = true;
			// Cleared every step, so sight only holds while a ray reaches the player in this step.
			playerInSight = false;
			Vector3 direction = other.transform.position - transform.position;
			float angle = Vector3.Angle(direction, transform.forward);

			if (angle < fieldOfViewAngle * 0.5f)
				Front_Eye_Sight (direction);
			else
				Backside_Eye_Sight (direction);

            Hit_By_Wolf(other.gameObject,direction);
            
		}
	}


	void Front_Eye_Sight(Vector3 direction){
		RaycastHit hit;
		Vector3 LowPos = transform.position + transform.up*0.5f;
        direction = direction.normalized;
        // Weighting horizontal parts by 5 and halving vertical flattens the ray, e.g. normalised
        // (0.6, 0.8, 0) becomes (3, 0.4, 0), about 8 degrees above level.
        direction.x = direction.x * 5;
        direction.z = direction.z * 5;
        direction.y = direction.y * 0.5f;
        Debug.DrawRay (LowPos, direction.normalized*col.radius, Color.red);
		if (Physics.Raycast (LowPos,direction.normalized*5,out hit, col.radius)) {
			Debug.Log ("Front Hit");
			if (hit.collider.gameObject == player)
				playerInSight = true;
		}
	}
	void Backside_Eye_Sight(Vector3 direction){
		RaycastHit hit;
		Vector3 UpPos =transform.position + transform.up*0.5f;
		Vector3 LowPos =transform.position + transform.up*0.7f;
        direction = direction.normalized;
        direction.x = direction.x * 5;
        direction.z = direction.z * 5;
        Debug.DrawRay (LowPos,direction.normalized*col.radius, Color.green); 
		if (Physics.Raycast (LowPos,direction.normalized*5f,out hit, col.radius)) {
			Debug.Log ("Back Hit");
			if (hit.collider.gameObject == player)
				playerInSight = true;
		} else {
			// When the first ray misses, a second ray from half a unit up instead of 0.7 tries
			// again with the vertical halved, reaching only a fifth of the radius.
			direction.y = direction.y * 0.5f;
            Debug.DrawRay (UpPos, direction.normalized*col.radius/5, Color.red); 
            if (Physics.Raycast (UpPos, direction.normalized*2, out hit, col.radius/5) )
            {
				if(hit.collider.gameObject == player)
					playerInSight = true;
            }
		}
	}
     void Hit_By_Wolf(GameObject wolf , Vector3 direction)
    {
        RaycastHit hit;
		Vector3 UpPos = transform.position + transform.up*0.5f;
        direction = direction.normalized;
        direction.x = direction.x * 5;
        direction.z = direction.z * 5;
        direction.y = direction.y * 0.5f;
		Debug.DrawRay (UpPos, direction.normalized*5, Color.red); 
		// Reaches a third of the radius, so damage needs the player closer than sight does.
		if (Physics.Raycast (UpPos, direction.normalized*5, out hit, col.radius/3) )
        {
            // Needs the attack flag and life left; clearing the flag allows one hit per attack,
            // and the integer Range takes 2 to 5 life because 6 is excluded.
            if (hit.collider.gameObject == player && GlobalValues.in_Attack_State && horseLife.Horse_LifeRemain>0)
            {
                horseLife.Wolf_Hit = true;
                Debug.Log("able to hit");                
                playerInSight = true;
                GlobalValues.in_Attack_State = false;
                horseLife.Horse_LifeRemain = horseLife.Horse_LifeRemain - UnityEngine.Random.Range(2, 6);
            }
        }
       
    }
	void OnTriggerExit (Collider other)
	{
		
		// If the player leaves the trigger zone..
		if(other.gameObject == player)
		{
			// ... the player is not in sight.
			playerInSight = false;
			playerInBoundry = false;
		}
	}
}
