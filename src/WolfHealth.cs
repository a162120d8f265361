/*
 * Owns the wolf's life and power as static values shared with UIScript and ShowEatingBtn. Start
 * fills both and runs two self-restarting coroutines. One adds a power point every 2 or 3 seconds,
 * up to 30. The other removes a life point at the same pace until life hits zero, then shows an
 * interstitial and sets game_End.
 */
using UnityEngine;
using System.Collections;

public class WolfHealth : MonoBehaviour {

	public 	const  int wolfTotalLife = 50;
	
	public static int	wolf_Total_Power = 30;

	public static int 	wolf_Life_remain;
	
	public static int	wolf_Power_remain;

	private float 		power_rise_delay;
	
	private	float		life_decrease_delay;


	private AdBanner 	adbanner;


	// Use this for initialization
	void Start () {
		adbanner = AdBanner.current;
		adbanner.CreateInterstitial ();
		Reset_life_Delay ();
		Reset_Power_Delay ();
		GlobalValues.game_End = false;
		wolf_Life_remain = wolfTotalLife;
		wolf_Power_remain = wolf_Total_Power;
		StartCoroutine(life_Decrease());
		StartCoroutine(Rise_Power());
	}
	
	void Reset_Power_Delay()
	{
		// Integer arguments select the int overload, so the delay is 2 or 3 seconds.
		power_rise_delay = Random.Range(2,4);
	}
	
	void Reset_life_Delay()
	{
		life_decrease_delay = Random.Range(2,4);
	}

	IEnumerator Rise_Power()
	{
		// The current delay is read before it is redrawn, so each cycle uses the value drawn by
		// the previous one.
		float wait = power_rise_delay;
		Reset_Power_Delay();
		yield return new WaitForSeconds(wait);
		wolf_Power_remain ++;
		wolf_Power_remain = Mathf.Clamp(wolf_Power_remain,0,wolf_Total_Power);
		StartCoroutine(Rise_Power());

	}
	
	IEnumerator life_Decrease()
	{

		// Without eating, 50 life lasts about 100 to 150 seconds.
		float wait = life_decrease_delay;
		Reset_life_Delay();
		yield return new WaitForSeconds(wait);
		wolf_Life_remain -- ;
	
		if (wolf_Life_remain > 0) 
		{
			StartCoroutine(life_Decrease());
		}
		else
		{	
			adbanner.ShowInterstital();
			GlobalValues.game_End = true;
			yield break;
		}


	}
}
