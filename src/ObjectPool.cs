/*
 * Builds pools of inactive horse and wolf objects from the prefabs set in PoolParameters. Start
 * clears the lists and starts Create_ObjectPool for types 1 and 2. After one frame, these launch
 * the alive-horse pool of 10 and the dead-horse pool of 2. Each pool coroutine creates one object,
 * waits a frame, parents and deactivates it, then starts itself again until its list reaches the
 * requested count. A pool of n objects therefore fills over about n frames.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
public class ObjectPool : MonoBehaviour {
	public PoolParameters Parameter = new PoolParameters();

	public List<GameObject> Wolf_Dead_List = new List<GameObject> ();
	public List<GameObject> Wolf_Alive_List = new List<GameObject> ();

	public List<GameObject> Horse_Dead_List = new List<GameObject> ();
	public List<GameObject> Horse_Alive_List = new List<GameObject> ();

	// Use this for initialization
	void Start () {
		Wolf_Dead_List.Clear ();
		Wolf_Alive_List.Clear ();
		Horse_Dead_List.Clear ();
		Horse_Alive_List.Clear ();
		
		Debug.Log ("Pool Created");
	
		StartCoroutine (Create_ObjectPool (1)); 
		StartCoroutine (Create_ObjectPool (2));
	}

	IEnumerator Create_ObjectPool (int type)
	{
		// Yielding a plain value makes Unity resume the coroutine on the next frame.
		yield return type;
		switch (type) {
		case 1 :
			Debug.Log ("create horse pool1");
			
			Debug.Log ("create horse pool2");
			StartCoroutine (Create_Horse_AlivePool (10)); 
			break;
		case 2:
			StartCoroutine (Create_Horse_DeadPool (2));
			break;
		case 3:
			StartCoroutine (Create_Wolf_AlivePool (8)); 
			break;
		case 4:
			StartCoroutine (Create_Wolf_DeadPool (2));
			break;

		// Any type other than 1 to 4 ends without creating anything.
		default :
			yield break;
		}


	}

	// ALIVE HORSE POOL
	IEnumerator Create_Horse_AlivePool(int total_poolObject)
	{
		// The object starts active far off at x = -5000, and is only parented and deactivated
		// after the one-frame wait below.
		GameObject gob = Instantiate(Parameter.horse_Alive_Prefab,Vector3.left * 5000f,Quaternion.identity)as GameObject;
		yield return gob;
		gob.transform.SetParent(Parameter.horse_Objects_Parrent.transform);
		gob.transform.localScale = Vector3.one;
		
		Horse_Alive_List.Add (gob);
		gob.name = "Horse_Alive";
		gob.SetActive (false);
		// Example with a total of 2: the first run adds one object, and since 1 < 2 it starts a
		// second run, which brings the count to 2 and stops.
		if (Horse_Alive_List.Count < total_poolObject) 
		{
			StartCoroutine (Create_Horse_AlivePool (total_poolObject));
		}
		else 
		{
		yield break;
		}
	}

	// DEAD HORSE POOL
	IEnumerator Create_Horse_DeadPool(int total_poolObject)
	{
		GameObject gob = Instantiate(Parameter.horse_Dead_Prefab,Vector3.left * 5000f,Quaternion.identity)as GameObject;
		yield return gob;
		gob.transform.SetParent(Parameter.horse_Objects_Parrent.transform);
		gob.transform.localScale = Vector3.one;
		
		Horse_Dead_List.Add (gob);
		gob.name = "Horse_Dead";
		gob.SetActive (false);
		if (Horse_Dead_List.Count < total_poolObject) 
		{
			StartCoroutine (Create_Horse_DeadPool (total_poolObject));
		}
		else 
		{
			yield break;
		}
	}


	// ALIVE WOLF POOL
	IEnumerator Create_Wolf_AlivePool(int total_poolObject)
	{
		GameObject gob = Instantiate (Parameter.wolf_Alive_Prefab, Vector3.left * 5000f, Quaternion.identity)as GameObject;
		yield return gob;
		gob.transform.SetParent (Parameter.wolf_Objects_Parrent.transform);
		gob.transform.localScale = Vector3.one;
		
		Wolf_Alive_List.Add (gob);
		gob.name = "Wolf_Alive";
		gob.SetActive (false);
		if (Wolf_Alive_List.Count < total_poolObject) 
		{
			StartCoroutine (Create_Wolf_AlivePool (total_poolObject));
		}
		else 
		{
			yield break;
		}
	}
	
	// DEAD WOLF POOL
	IEnumerator Create_Wolf_DeadPool(int total_poolObject)
	{
		GameObject gob = Instantiate (Parameter.wolf_Dead_Prefab, Vector3.left * 5000f, Quaternion.identity) as GameObject;
		yield return gob;
		gob.transform.SetParent (Parameter.wolf_Objects_Parrent.transform);
		gob.transform.localScale = Vector3.one;

		Wolf_Dead_List.Add (gob);
		gob.name = "Wolf_Dead";
		gob.SetActive (false);
		if (Wolf_Dead_List.Count < total_poolObject) 
		{
			StartCoroutine (Create_Wolf_DeadPool (total_poolObject));
		}
		else 
		{
			yield break;
		}
	}


}

/// <summary>
/// Inspector-assigned prefabs, plus the parent objects that the pooled instances are placed under.
/// </summary>
[System.Serializable]
public class PoolParameters 
{
	public GameObject 	horse_Alive_Prefab;
	public GameObject 	horse_Dead_Prefab;
	public GameObject 	horse_Objects_Parrent;
	
	public GameObject 	wolf_Dead_Prefab;
	public GameObject 	wolf_Alive_Prefab;
	public GameObject 	wolf_Objects_Parrent;


}
