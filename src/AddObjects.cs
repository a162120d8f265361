/*
 * Keeps five pooled live horses active: five are switched on after a delay, then Update replaces
 * one per frame whenever the shared count drops below five.
 */
using UnityEngine;

public class AddObjects : MonoBehaviour {
    public static int TotalObjects_count = 0;

	bool initial_ObjectsAdded;
	GetPooledObject pooledObjects = new GetPooledObject();

	void Start () {
        Invoke("AddInitialObjects", 5);
	}
    void AddInitialObjects()
    {
		initial_ObjectsAdded = true;
		pooledObjects.Get_Horse_Alive.SetActive(true);
		pooledObjects.Get_Horse_Alive.SetActive (true);
		pooledObjects.Get_Horse_Alive.SetActive(true);
		pooledObjects.Get_Horse_Alive.SetActive(true);
		pooledObjects.Get_Horse_Alive.SetActive(true);
        TotalObjects_count = 5;
    }
	void Update () {
        if (!initial_ObjectsAdded)
            return;
		// Other scripts lower the count when a horse is retired, so one slot refills per frame.
		if (TotalObjects_count < 5) {
			TotalObjects_count++;
			pooledObjects.Get_Horse_Alive.SetActive (true);
		}

	}
}
