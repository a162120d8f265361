using UnityEngine;

/// <summary>
/// The wolf's states and the level's values, shared by every script.
/// </summary>
public class GlobalValues {

	/// <summary>
	/// The level's length in minutes.
	/// </summary>
	public static int	Total_LevelTime = 3;

	public static int	Current_Score;

	public static bool	game_End;

	public static bool	in_Eating_State;
	public static bool	in_Attack_State;
	public static bool	in_Running_State;
	public static bool	in_Exhausted_State;
	public static bool	in_Creeping_State;
	public static bool	in_Sitting_State;

	public static void Reset_All()
	{
		in_Eating_State = false;
		in_Attack_State = false;
		in_Running_State = false;
		in_Exhausted_State = false;
		in_Creeping_State = false;
		in_Sitting_State = false;
	}
}
