/*
 * Hands out the first inactive object from one of four lists held by an ObjectPool component found
 * by name in the scene. Each property runs a linear search, and the object is not activated here,
 * so callers must switch it on before asking again or they get the same one.
 */
using UnityEngine;

public class GetPooledObject {
	/// <summary>
	/// Looked up on first use and cached; the lookup assumes a scene object named ObjectPool that
	/// carries that component.
	/// </summary>
	ObjectPool objectpool ;
	public GameObject Get_Horse_Dead {
		get{return Horse_Dead();}
	}
	public GameObject Get_Horse_Alive {
		get {return Horse_Alive();}
	}
	public GameObject Get_Wolf_Dead {
		get{return Wolf_Dead();}
	}
	public GameObject Get_Wolf_Alive {
		get {return Wolf_Alive();}
	}

	GameObject Horse_Alive(){
		if (objectpool==null) {

			objectpool = GameObject.Find("ObjectPool").GetComponent<ObjectPool>();
		}
		GameObject notActiveInhierarchy =null;
		for (int i = 0; i < objectpool.Horse_Alive_List.Count; i++) 
		{
			if (!objectpool.Horse_Alive_List[i].activeInHierarchy) 
			{
				notActiveInhierarchy = objectpool.Horse_Alive_List[i];
				break;
			}
		}
		// Null when every entry is active, so a full pool yields no object.
		return notActiveInhierarchy;
	}
	GameObject Horse_Dead(){
		if (objectpool==null) {
			
			objectpool = GameObject.Find("ObjectPool").GetComponent<ObjectPool>();
		}
		GameObject notActiveInhierarchy =null;
		for (int i = 0; i < objectpool.Horse_Dead_List.Count; i++) 
		{
			if (!objectpool.Horse_Dead_List[i].activeInHierarchy) 
			{
				notActiveInhierarchy = objectpool.Horse_Dead_List[i];

				break;
			}
		}
		return notActiveInhierarchy;
	}

	GameObject Wolf_Alive(){
		if (objectpool==null) {
			
			objectpool = GameObject.Find("ObjectPool").GetComponent<ObjectPool>();
		}
		GameObject notActiveInhierarchy =null;
		for (int i = 0; i < objectpool.Wolf_Alive_List.Count; i++) 
		{
			if (!objectpool.Wolf_Alive_List[i].activeInHierarchy) 
			{
				notActiveInhierarchy = objectpool.Wolf_Alive_List[i];

				break;
			}
		}
		return notActiveInhierarchy;
	}
	GameObject Wolf_Dead(){
		if (objectpool==null) {
			
			objectpool = GameObject.Find("ObjectPool").GetComponent<ObjectPool>();
		}
		GameObject notActiveInhierarchy =null;
		for (int i = 0; i < objectpool.Wolf_Dead_List.Count; i++) 
		{
			if (!objectpool.Wolf_Dead_List[i].activeInHierarchy) 
			{
				notActiveInhierarchy = objectpool.Wolf_Dead_List[i];

				break;
			}
		}
		return notActiveInhierarchy;
	}
}
