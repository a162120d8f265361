/*
 * Retires a pooled object on timers: 20 seconds after enabling, it stops eating and collision, and
 * 2 seconds later it frees its spawn slot and deactivates.
 */
using UnityEngine;

public class DestroyDeadObject : MonoBehaviour {

	void OnEnable(){
        Invoke("MoveDown", 20);
	}
    void OnDisable()
    {
        // Drops pending timers so that a reused object starts fresh.
        CancelInvoke();
    }
    public void MoveDown()
    {
        GlobalValues.in_Eating_State = false;
		GetComponent<ShowEatingBtn>().Destroy_Object = true;
		GetComponent<BoxCollider> ().enabled = false;
       Invoke("Destory",2f);
    }
    void Destory()
    {
        Debug.Log("deslorrttr" + gameObject.name);
        AddObjects.TotalObjects_count--;
         GlobalValues.in_Eating_State = false;
		this.gameObject.SetActive (false);
    }
}
