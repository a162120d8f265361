/*
 * Drives the game from text. Main starts the levels with a seed from the tick count and passes
 * each input line to Do. Do runs frames, queues key presses and releases, calls script methods,
 * moves the wolf or describes the screen, and returns the text to print. An exception from a
 * command is printed, and the next line is read. The loop stops when input ends or Host.quit is
 * set, as Application.Quit does.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Text;
using GoogleMobileAds.Common;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The start: loads Home, then takes one command a line from standard input until it ends or the
/// game quits.
/// </summary>
public static class Program {

	const string Usage = "commands: wait SECONDS | press KEY | release KEY | click SCRIPT METHOD [ARG] | move X Z [YAW] | show";

	public static void Main()
	{
		// The tick count differs between runs, so Random gives different sequences each time.
		Levels.Start (Environment.TickCount);
		Console.WriteLine (Usage);
		string line;
		// quit is checked before reading, so no line is taken after the game quits.
		while (!Host.quit && (line = Console.ReadLine ()) != null) 
		{
			try 
			{
				Console.Write (Do (line));
			}
			catch (Exception e) 
			{
				Console.WriteLine ("error: " + e.Message);
			}
		}
		Console.WriteLine (Host.quit ? "quit" : "end of input");
	}

	public static string Do(string line)
	{
		// Runs of spaces collapse: "  wait   1.5" gives ["wait", "1.5"]; a blank line gives no
		// words, so FirstOrDefault is null and nothing happens.
		string[] w = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
		// Invariant culture reads "1.5" the same in every locale; a missing word throws here, and
		// Main prints the error.
		Func<int, float> number = i => float.Parse (w[i], CultureInfo.InvariantCulture);
		switch (w.FirstOrDefault ()) 
		{
		case null:
			break;
		case "wait":
			// Run rounds seconds / 0.02 to a frame count: 1 second gives 50 frames, and 0.01 gives
			// 0.5, which rounds to even, so no frames.
			Host.Run (number (1));
			break;
		case "press":
			// The key name must match a KeyCode member exactly; scripts see it through GetKeyDown
			// in the next frame only.
			Host.Press (Enum.Parse<KeyCode> (w[1]));
			break;
		case "release":
			Host.Release (Enum.Parse<KeyCode> (w[1]));
			break;
		case "click":
			Click (w[1], w[2], w.Skip (3).ToArray ());
			break;
		case "move":
			Levels.Move (number (1), number (2), w.Length > 3 ? number (3) : 0f);
			break;
		case "show":
			return Screen ();
		default:
			return Usage + "\n";
		}
		return "";
	}

	/// <summary>
	/// Calls a public method on the active component of that script, as a UI button would.
	/// </summary>
	static void Click(string script, string method, string[] args)
	{
		// Picks the first active, enabled script whose type name matches; First throws when there
		// is none.
		MonoBehaviour target = Host.Active<MonoBehaviour> ().First (m => m.GetType ().Name == script);
		// Finds a public method by name. When none matches, the Invoke below fails and Main prints
		// the error.
		var call = target.GetType ().GetMethod (method);
		// Each parameter is converted from the word at the same index. Extra words are ignored,
		// and too few throw.
		call.Invoke (target, call.GetParameters ().Select ((p, i) => Convert.ChangeType (args[i], p.ParameterType, CultureInfo.InvariantCulture)).ToArray ());
	}

	static string Screen()
	{
		var s = new StringBuilder ();
		s.AppendLine (FormattableString.Invariant ($"level {Host.LevelName}, {Time.timeSinceLevelLoad:F1} s"));
		foreach (Text text in Host.Active<Text> ())
			s.AppendLine (text.name + ": " + text.text);
		// An Object tests false when null or destroyed, so this part shows only while Home's
		// objects exist; loading Game destroys them.
		if (Levels.home) 
		{
			s.AppendLine ("loading image: " + (Levels.home.loadingImage.activeInHierarchy ? "shown" : "hidden"));
			s.AppendLine ("header at " + Levels.header.transform.localPosition);
		}
		if (Levels.ui) 
		{
			UIParameters p = Levels.ui.parameters;
			s.AppendLine (FormattableString.Invariant ($"fills: life {p.life_fill.fillAmount:F2}, power {p.power_fill.fillAmount:F2}"));
			s.AppendLine ("shown: " + string.Join (", ", new[] { p.Game_Panel, p.pause_Menu, p.Restart_Panel }.Where (g => g.activeInHierarchy).Select (g => g.name)));
			s.AppendLine ($"buttons: {p.creep_Btn.sprite.name}, {p.speedUp_Btn.sprite.name}, {p.Sitting_Btn.sprite.name}");
			// Lists the true GlobalValues flags whose names start with in_, as "in_Running_State
			// in_Sitting_State".
			var states = typeof(GlobalValues).GetFields ().Where (f => f.Name.StartsWith ("in_") && (bool)f.GetValue (null)).Select (f => f.Name);
			s.AppendLine ($"wolf at {Levels.wolf.transform.position}, {string.Join (" ", states)}; eat button y {Levels.eating_Btn.transform.localPosition.y}");
			s.AppendLine ($"horse life UI: {(Levels.horse_LifeUI.activeInHierarchy ? "on" : "off")}, alpha {Levels.horse_LifeUI.GetComponent<CanvasGroup> ().alpha}, {Levels.horse_LifeUI.GetComponentInChildren<Text> ()?.text}");
			// Active finds scene objects only, so the horse prefab is not listed, only horses
			// copied into the scene.
			foreach (HorseLife horse in Host.Active<HorseLife> ())
				s.AppendLine ($"horse at {horse.transform.position}, life {horse.Horse_LifeRemain}, state {horse.GetComponent<Animator> ().GetInteger ("State")}" + (horse.GetComponent<EyeSight> ().playerInSight ? ", sees the wolf" : ""));
			foreach (DestroyDeadObject carcass in Host.Active<DestroyDeadObject> ())
				s.AppendLine ($"carcass at {carcass.transform.position}");
		}
		// These counters add up across runs of ads shown by every AdClient.
		s.AppendLine ($"url: {Host.url ?? "none"}; ads shown: {AdClient.BannersShown} banner, {AdClient.InterstitialsShown} interstitial");
		return s.ToString ();
	}
}
