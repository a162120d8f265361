/*
 * Drives a pooled horse around one randomly chosen set of waypoints with a NavMeshAgent. OnEnable
 * picks the path, teleports the horse to one of its points and schedules ChangePosition.
 * ChangePosition then reschedules itself every 60 to 150 seconds with a new random destination and
 * speed. Update retargets at once when the player comes into sight, and maps the remaining
 * distance and the speed to an animator State of 0, 1 or 2. HorseLife gates all of Update through
 * is_HorseAlive.
 */
using UnityEngine;
using UnityEngine.UI;

public class HorseAI : MonoBehaviour {

	[SerializeField]
	public	Animator						animator; 

	[SerializeField]
	private Transform[] 					way_Points;

	private int 	past_point;
		
	private bool GetNewPosition;

	private bool change_Position;

	private float	current_Speed;

	private float	change_positionDelay;

	private EyeSight		eyeSight;
	
	private HorseLife		horselife;

	private NavMeshAgent 	navAgent;
	
	[SerializeField]
	public  int    			path_Range = 5;

	/// <summary>
	/// These are the walk and run speeds; ChangeAnimatorState treats anything up to Speed[0] as
	/// walking.
	/// </summary>
	private	float[]	 	Speed = {3f,10f};

	void OnEnable()
	{
		// Integer Random.Range excludes its upper bound, so path_Range 5 picks one of Path1 to
		// Path4.
		string pathName = "Path" + Random.Range(1,path_Range);
		way_Points = GameObject.Find (pathName).GetComponentsInChildren<Transform>();
		past_point = -1;

		transform.position = way_Points[Random.Range(0,way_Points.Length)].position;
		
		// On the first enable Start has not run yet and navAgent is still null, so this only acts
		// when the pool re-enables the horse.
		if (navAgent)
		{
			navAgent.enabled = true;
		}
		
		Invoke ("ChangePosition",1f);
		
	}

	// Use this for initialization
	void Start () {
		horselife =  GetComponent<HorseLife>();
		eyeSight = GetComponent<EyeSight>();
		navAgent = GetComponent<NavMeshAgent> ();
		if (navAgent)
		{
			navAgent.enabled = true;
		}
	}
	
	void ChangePosition()
	{
		if (!gameObject.activeInHierarchy) 
		{
			return;
		}
		change_positionDelay = Random.Range (60f,150f);
		current_Speed = Speed[Random.Range(0,Speed.Length)];
		// Seeing the player forces the run speed.
		if (eyeSight.playerInSight) 
		{
			current_Speed = Speed[1];
		}
		
		navAgent.speed = current_Speed;
		int point = Random.Range(0,way_Points.Length);
		while (point == past_point) 
		{
			point = Random.Range(0,way_Points.Length);
		}
		past_point = point;
		Debug.Log(name);
		navAgent.destination = way_Points[point].position;
		Invoke ("ChangePosition",change_positionDelay);
	}

	// Update is called once per frame
	void Update () {
		if (!horselife.is_HorseAlive) 
		{
			return;
		}

		// GetNewPosition stops this from retargeting every frame; it is cleared once the horse is
		// within 8 units of its target.
		if (eyeSight.playerInSight  && !GetNewPosition) 
		{
			CancelInvoke("ChangePosition");

			ChangePosition ();
			GetNewPosition = true;
		}

		if (navAgent.remainingDistance <= 0.05f) 
		{
			ChangeAnimatorState(0);
		}
		else if(navAgent.remainingDistance <= 8f)
		{
			GetNewPosition = false;
			ChangeAnimatorState(1);
		}
		else
		{
			// Speed 3 gives State 1, and speed 10 gives State 2.
			ChangeAnimatorState(current_Speed);

		}

	}

	void ChangeAnimatorState(float speed)
	{
		if (speed == 0) 
		{
			animator.SetInteger ("State", 0);
		}
		else if (speed <= Speed [0]) 
		{
			animator.SetInteger ("State", 1);
		} 
		else if (speed > Speed [0]) 
		{
			animator.SetInteger ("State", 2);
		}
	}


}
