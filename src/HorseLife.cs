/*
 * Tracks one horse's life, which is refilled on every enable. Once Wolf_Hit is set from outside,
 * Update shows the shared life UI while the wolf stays within 50 units. Moving away resets the
 * life and hides the UI. Reaching zero places a pooled dead-horse object here, adds a point to the
 * score and deactivates this horse.
 */
using UnityEngine;
using UnityEngine.UI;

public class HorseLife : MonoBehaviour {

	private const int 	total_HorseLife = 50;

	public	bool		is_HorseAlive
	{
		get 
		{
			return Horse_LifeRemain > 0;
		}
	}

	public GameObject 	wolf;

	public GameObject 	horse_LifeUI;

	private GetPooledObject	getpooledObjects = new GetPooledObject();

	public int 			Horse_LifeRemain;

	public bool 		Wolf_Hit;

	/// <summary>
	/// Life is refilled and any earlier bite forgotten each time the pooled object is re-enabled.
	/// </summary>
	void OnEnable()
	{
		Horse_LifeRemain = total_HorseLife;
		Wolf_Hit = false;
	}

	// Use this for initialization
	void Start () {
		wolf = GameObject.FindWithTag (Tags.Player);
		horse_LifeUI = GameObject.FindWithTag (Tags.horse_lifeUI);
	}
	
	// Update is called once per frame
	void Update () {
		if (Wolf_Hit) 
		{
			Debug.LogError("game ob hit " + gameObject.name);
			horse_LifeUI.GetComponent<CanvasGroup>().alpha = 1f;
			// If the wolf gets more than 50 units away, the hunt is cancelled and the horse is
			// fully healed.
			if (Mathf.Abs (Vector3.Distance (transform.position, wolf.transform.position)) > 50f) 
			{
				Wolf_Hit = false;
				horse_LifeUI.SetActive(false);
				Horse_LifeRemain = total_HorseLife;
			}
			else
			{
				horse_LifeUI.SetActive(true);
				horse_LifeUI.GetComponentInChildren<Text> ().text = Mathf.Clamp(Horse_LifeRemain,0,100) + string.Empty;
				if (!is_HorseAlive) 
				{	
					horse_LifeUI.GetComponent<CanvasGroup>().alpha = 0f;
					GameObject gObject = getpooledObjects.Get_Horse_Dead;
					gObject.transform.position = transform.position;
					gObject.SetActive(true);
					GlobalValues.Current_Score++;
					// Deactivating hands the horse back to the pool, and its next enable restores
					// full life.
					gameObject.SetActive(false);
				}
			}


		}
	}


}
