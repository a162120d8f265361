/*
 * Shows the shared eat button while the player is within 5 units of this object, and turns a
 * finished meal into healing. When in_Eating_State goes true and then false, the wolf gains 20 to
 * 29 life, capped at wolfTotalLife. DestroyDeadObject is then told to run MoveDown after half a
 * second.
 */
using UnityEngine;

public class ShowEatingBtn : MonoBehaviour {
	private GameObject 					player;
	private bool						eating;
	private GameObject					eating_Btn;
	private  float						max_Distance = 5f;

	public 	 bool						Destroy_Object;
		
	private	 DestroyDeadObject			destroyobject;

	void Start()
	{
		destroyobject = gameObject.GetComponent<DestroyDeadObject>();
	}

	void OnEnable()
	{
		eating = false;
		Destroy_Object = false;
		eating_Btn = GameObject.FindWithTag(Tags.eating_Btn);
		player = GameObject.FindWithTag (Tags.Player);
	}
	
	// Update is called once per frame
	void Update () {

		if (Destroy_Object) 
		{
			// Hiding works by moving the button far below the screen; 350 units down is its
			// visible spot.
			eating_Btn.transform.localPosition = Vector2.down * 1000f;
			return;
		}

		if (player) 
		{
			float distance = Mathf.Abs (Vector3.Distance (player.transform.position, transform.position));
			if (distance > max_Distance) 
			{
				eating_Btn.transform.localPosition = Vector2.down * 1000f;
			}
			else
			{
				if (GlobalValues.in_Eating_State) 
				{
					eating = true;
				}
				else if (!GlobalValues.in_Eating_State && eating) 
				{
					WolfHealth.wolf_Life_remain += Random.Range(20,30);
					// Example: 40 + 25 = 65, which is clamped to 50.
					WolfHealth.wolf_Life_remain = Mathf.Clamp(WolfHealth.wolf_Life_remain,0,WolfHealth.wolfTotalLife);
					destroyobject.Invoke("MoveDown", 0.5f);
					eating = false;
				}
				eating_Btn.transform.localPosition = Vector2.down * 350f;
			}

		}
	}
}
