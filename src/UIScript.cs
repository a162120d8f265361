/*
 * Runs the in-game HUD and the wolf's control states. Each frame, Update picks the game or restart
 * panel and mirrors WolfHealth's static life and power into texts and fill bars. It also reads
 * keyboard shortcuts, tracks running time, turns the map arrow with the player and counts down the
 * level clock. The public button handlers toggle flags in GlobalValues and swap the matching
 * button sprites.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIScript : MonoBehaviour {
	private const int 	Total_Time_To_Run = 25;
	private const int 	Total_Time_To_Rest = 15;

	private int 		minutes;
	
	private int 		seconds;

	private int 		current_TimeCounter;

	private float 		running_Time_Passed;

	private GameObject 	Player;

	public	UIParameters parameters = new UIParameters();


	// Use this for initialization
	void Start () {
		seconds = 0;
		// timeScale survives a scene reload, so restarting from the pause menu would otherwise
		// leave the game frozen.
		Time.timeScale = 1f;
		running_Time_Passed = 0f;
		GlobalValues.Current_Score = 0;
		GlobalValues.Reset_All ();
		minutes = GlobalValues.Total_LevelTime;
		current_TimeCounter = GlobalValues.Total_LevelTime;
		current_TimeCounter--;
		Player = GameObject.FindWithTag (Tags.Player);
		parameters.Game_Panel.SetActive (true);
		parameters.pause_Menu.SetActive (false);
		parameters.Restart_Panel.SetActive (false);
	}

	// Update is called once per frame
	void Update () {
		if (Input.GetKeyDown(KeyCode.Escape)) 
		{
			GoToHome();
		}

		if (GlobalValues.game_End) 
		{
			parameters.Game_Panel.SetActive(false);
			parameters.Restart_Panel.SetActive(true);
		}
		else
		{
			parameters.Game_Panel.SetActive(true);
			parameters.Restart_Panel.SetActive(false);
		}
		WolfHealthUpdate ();
		get_Desktop_Input ();

		// Running adds up time, and after 25 seconds the wolf is exhausted for 15 seconds while
		// this count holds. Stopping earlier resets the count to zero.
		if (GlobalValues.in_Running_State  && !GlobalValues.in_Exhausted_State) 
		{
			running_Time_Passed += Time.deltaTime;
			if (running_Time_Passed > Total_Time_To_Run) 
			{
				GlobalValues.in_Exhausted_State = true;
				// Cancelling first keeps at most one exit pending.
				CancelInvoke("Exit_Exhausted_State");
				Invoke("Exit_Exhausted_State",Total_Time_To_Rest);
			}
		}
		else if (!GlobalValues.in_Exhausted_State) 
		{
			running_Time_Passed = 0f;
		}

		if (Player == null) 
		{
			Player = GameObject.FindWithTag(Tags.Player);
		}
		else
		{
			Vector3 localRotation = Player.transform.localEulerAngles;
			// The player's yaw becomes the arrow's z rotation, so the flat map arrow turns with
			// the player.
			localRotation.z = localRotation.y;
			localRotation.x = localRotation.y = 0f;
			parameters.Map_Direction.transform.localEulerAngles = localRotation;
		}
		
		if (minutes >= 0)
		{

			int totalGameTime = (int)Time.timeSinceLevelLoad;

			// Let M be Total_LevelTime; the threshold 60 * (M - minutes) grows by a minute each
			// time minutes drops. With M = 3, minutes falls to 2 on the first frame, to 1 at 60 s,
			// to 0 at 120 s and to -1 at 180 s. In between, seconds counts down the time left to
			// the next threshold.
			seconds =  60 * (current_TimeCounter + 1 - minutes) - totalGameTime ;
			
			if(totalGameTime >= 60 * (current_TimeCounter + 1 - minutes) )
			{
				minutes--;		
			}
	
		}


		else
		{
			// This runs after the game_End check above, so once time is up it overrides that
			// check's panel choice.
			parameters.Game_Panel.SetActive(false);
			parameters.Restart_Panel.SetActive(true);
		}
		
		if (parameters.timeText != null && parameters.scoreText != null) 
		{
			if(seconds >= 10)
			{
				// Minutes always get a leading zero, so 2 minutes and 5 seconds reads 02:05.
				parameters.timeText.text = "Time: " + "0" + minutes + ":" + seconds;
			}
			else
			{
				parameters.timeText.text = "Time: " + "0" + minutes + ":0" + seconds;
			}
			parameters.scoreText.text = "" + GlobalValues.Current_Score;

		}
		

		if (parameters.RpanelScore != null) 
		{
			parameters.RpanelScore.text = "Score: " + GlobalValues.Current_Score;
			
		}
		
		
		
	}

	void WolfHealthUpdate()
	{
		parameters.wolf_LifeRemain.text = WolfHealth.wolf_Life_remain + "/" + WolfHealth.wolfTotalLife;
		parameters.wolf_PowerRemain.text = WolfHealth.wolf_Power_remain + string.Empty;
		// The cast avoids integer division, so a power of 15 out of 30 fills 0.5.
		parameters.power_fill.fillAmount = (float)WolfHealth.wolf_Power_remain / WolfHealth.wolf_Total_Power;
		parameters.life_fill.fillAmount = (float)WolfHealth.wolf_Life_remain / WolfHealth.wolfTotalLife;
	}


	void get_Desktop_Input ()
	{
		if (Input.GetKeyDown (KeyCode.A)) 
		{
			Wolf_Creep();
		}
		if (Input.GetKeyDown (KeyCode.S)) 
		{
			Wolf_SpeedUp();
		}
		if (Input.GetKeyDown (KeyCode.E)) 
		{			
			Eat_Object();
		}
		// Releasing E ends eating, and ShowEatingBtn treats that release as a finished meal.
		if (Input.GetKeyUp (KeyCode.E)) 
		{
			GlobalValues.in_Eating_State = false;
		}
		if (Input.GetKeyDown (KeyCode.D)) 
		{
			Wolf_Attack_Down(true);
		}
		if (Input.GetKeyUp (KeyCode.D)) 
		{
			Wolf_Attack_Down(false);
		}
	}

	public void Wolf_Creep()
	{
		GlobalValues.in_Creeping_State = !GlobalValues.in_Creeping_State;
		if (GlobalValues.in_Creeping_State) 
		{
			parameters.creep_Btn.sprite = parameters.Creep_Btn_Sprites[1];
		}
		else
		{
			parameters.creep_Btn.sprite = parameters.Creep_Btn_Sprites[0];
		}
	}

	public void Eat_Object()
	{
		GlobalValues.in_Eating_State = true;
	}

	public void Wolf_SpeedUp()
	{
		GlobalValues.in_Running_State = !GlobalValues.in_Running_State;
		
		if (GlobalValues.in_Running_State) 
		{
			parameters.speedUp_Btn.sprite = parameters.Speed_UP_Btn_Sprites[1];
		}
		else
		{
			parameters.speedUp_Btn.sprite = parameters.Speed_UP_Btn_Sprites[0];
		}
	}

	public void ShowPause_Menu()
	{
		// A timeScale of 0 also makes Time.deltaTime zero, so the running count stops too.
		Time.timeScale = 0f;
		parameters.pause_Menu.SetActive (true);
	}

	public void Un_PauseGame()
	{
		Time.timeScale = 1f;
		parameters.pause_Menu.SetActive (false);
	}
	public void Restart_Game()
	{
		Application.LoadLevel(Application.loadedLevel);
	}

	public void GoToHome()
	{
		Application.LoadLevel(0);
	}

	public void Wolf_Sitt()
	{
		GlobalValues.in_Sitting_State = !GlobalValues.in_Sitting_State;
		
		if (GlobalValues.in_Sitting_State) 
		{
			parameters.Sitting_Btn.sprite = parameters.Sitting_Btn_Sprites[1];
		}
		else
		{
			parameters.Sitting_Btn.sprite = parameters.Sitting_Btn_Sprites[0];
		}
	}

	public void Wolf_Attack_Down(bool value)
	{
		// Integer Random.Range gives a cost of 1 or 2. Attacking needs power strictly above the
		// cost; only a press spends it, and a release just clears the flag.
		int consumePower = Random.Range (1,3);
		if (WolfHealth.wolf_Power_remain > consumePower) 
		{
			if (value) 
			{
				WolfHealth.wolf_Power_remain -= consumePower;
			}
			GlobalValues.in_Attack_State = value;
		} 
		else 
		{
			GlobalValues.in_Attack_State = false;
		}
	}

	void Exit_Exhausted_State()
	{	
		running_Time_Passed = 0f;
		GlobalValues.in_Exhausted_State = false;
	}
}

[System.Serializable]
public class UIParameters
{
	public 	Text 			timeText;
	public  Text 			scoreText;
	public 	Text 			wolf_LifeRemain;
	public	Text			wolf_PowerRemain;
	public 	Text 			RpanelScore;

	public	Image 			life_fill;	
	public	Image 			power_fill;
	public 	Image 			creep_Btn;
	public 	Image			Attack_Btn;
	public 	Image 			Sitting_Btn;
	public 	Image 			speedUp_Btn;

	public	GameObject 		pause_Menu;
	public  GameObject 		Game_Panel;
	public 	GameObject 		Restart_Panel;
	public  Transform		Map_Direction;

	public	Sprite[] 		Creep_Btn_Sprites;
	public	Sprite[] 		Sitting_Btn_Sprites;
	public	Sprite[]		Speed_UP_Btn_Sprites;

}
