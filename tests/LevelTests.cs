/*
 * Drives the example game end to end through text commands. xUnit builds a new test object for
 * every test, so the GameRun constructor restarts the levels before each one. Tests then feed
 * lines such as "wait", "press", "click" and "move" to Program.Do and read the results from static
 * state on Levels, Host, GlobalValues, WolfHealth and AdClient. That state is static and shared,
 * which is why the assembly attribute below turns off parallel test runs. GameTests also starts
 * every test inside the Game level, and its helpers place the wolf, bite, and find horses and
 * carcasses among the active objects.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using GoogleMobileAds.Common;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

// Each test is a new run of the example's levels, driven by the example's own commands.
public abstract class GameRun
{
	protected GameRun () { Levels.Start (7); }

	/// <summary>
	/// Runs the commands in order and joins whatever each returns; no test here uses that text and
	/// all check state instead.
	/// </summary>
	protected static string Do (params string[] lines) { return string.Concat (lines.Select (Program.Do)); }
}

public class HomeTests : GameRun
{
	[Fact]
	public void Home_opens_one_banner_a_run_and_moves_the_header ()
	{
		// The wait gives Home's start-up time to run before the asserts that follow.
		Do ("wait 0.1");
		Assert.False (Levels.home.loadingImage.activeInHierarchy);
		Assert.Equal (1, AdClient.BannersShown);
		Assert.Equal ((Vector3)Levels.header.AdsPosition, Levels.header.transform.localPosition);

		// Going to Game and escaping back reloads Home, yet the banner count must stay at 1 with a
		// single active AdBanner.
		Do ("click HomeScript PlayGame Game", "wait 0.1", "press Escape", "wait 0.1");
		Assert.Equal ("Home", Host.LevelName);
		Assert.Single (Host.Active<AdBanner> ());
		Assert.Equal (1, AdClient.BannersShown);

		// Clearing the static banner flag is what sends the header back to its normal position on
		// the next wait.
		HeaderAnimation.banner_Vissible = false;
		Do ("wait 0.1");
		Assert.Equal ((Vector3)Levels.header.normalPosition, Levels.header.transform.localPosition);
	}

	[Fact]
	public void Play_shows_the_loading_image_and_loads_Game ()
	{
		// Checked before any wait: the loading image shows at once, and the level changes only
		// once time advances.
		Do ("click HomeScript PlayGame Game");
		Assert.True (Levels.home.loadingImage.activeInHierarchy);
		Do ("wait 0.02");
		Assert.Equal ("Game", Host.LevelName);
	}

	[Fact]
	public void Rate_and_like_open_the_store_and_studio_pages ()
	{
		Do ("click HomeScript RateUS");
		// Only the ends of the URLs are checked, so the rest of each address may change without
		// failing the test.
		Assert.EndsWith ("?id=com.example.wolfhunt", Host.url);
		Do ("click HomeScript LikeUS");
		Assert.StartsWith ("https://www.facebook.com/", Host.url);
	}

	[Fact]
	public void Escape_on_Home_quits ()
	{
		Do ("wait 0.1");
		Assert.False (Host.quit);
		Do ("press Escape", "wait 0.02");
		Assert.True (Host.quit);
	}
}

public class GameTests : GameRun
{
	/// <summary>
	/// Every game test starts with Play clicked and 0.04 s run, so Game is loaded but no horse is
	/// out yet.
	/// </summary>
	public GameTests () { Do ("click HomeScript PlayGame Game", "wait 0.04"); }

	/// <summary>
	/// Re-read on every use, so it reflects horses spawned or killed since the last access.
	/// </summary>
	static List<HorseLife> Horses { get { return Host.Active<HorseLife> (); } }

	// A horse with no other near enough to stand between it and the wolf.
	static HorseLife Lone
	{
		// First throws if every horse has a neighbour within 15 units, so it is only called once
		// horses are out.
		get { return Horses.First (h => Horses.All (o => o == h || Vector3.Distance (o.transform.position, h.transform.position) > 15f)); }
	}

	static IEnumerable<Vector3> Waypoints
	{
		get { return Enumerable.Range (1, 4).SelectMany (i => GameObject.Find ("Path" + i).GetComponentsInChildren<Transform> ()).Select (t => t.position); }
	}

	// Puts the wolf dx units east of the object.
	static void Near (Component c, float dx)
	{
		// Keeps the object's z and shifts x, e.g. a horse at x 40, z 12 with dx 3 puts the wolf at
		// x 43, z 12.
		Levels.Move (c.transform.position.x + dx, c.transform.position.z, 0f);
	}

	static void Bite ()
	{
		// D is held 0.1 s so the attack lands, and the release plus a short wait clears the key
		// for the next bite.
		Do ("press D", "wait 0.1", "release D", "wait 0.02");
	}

	// Bites a horse that has 2 life left, and returns the carcass it leaves.
	static DestroyDeadObject Kill (HorseLife horse)
	{
		// With 2 life left, one bite is enough, since a bite removes at least two.
		horse.Horse_LifeRemain = 2;
		Near (horse, 3f);
		Bite ();
		Assert.False (horse.gameObject.activeInHierarchy);
		// Single throws unless exactly one active carcass sits at the horse's last position.
		return Host.Active<DestroyDeadObject> ().Single (c => c.transform.position.Equals (horse.transform.position));
	}

	[Fact]
	public void The_pool_holds_ten_horses_and_two_carcasses_inactive ()
	{
		Do ("wait 1");
		ObjectPool pool = Levels.pool;
		Assert.Equal (10, pool.Horse_Alive_List.Count);
		Assert.Equal (2, pool.Horse_Dead_List.Count);
		foreach (GameObject g in pool.Horse_Alive_List.Concat (pool.Horse_Dead_List)) 
		{
			Assert.Same (pool.Parameter.horse_Objects_Parrent.transform, g.transform.parent);
			Assert.False (g.activeInHierarchy);
		}
		Assert.All (pool.Horse_Alive_List, g => Assert.Equal ("Horse_Alive", g.name));
		Assert.All (pool.Horse_Dead_List, g => Assert.Equal ("Horse_Dead", g.name));
		Assert.Empty (pool.Wolf_Alive_List);
		Assert.Empty (pool.Wolf_Dead_List);
	}

	[Fact]
	public void Five_horses_come_out_at_waypoints_after_five_seconds ()
	{
		// Counting the constructor's 0.04 s, horses appear between about 4.94 and 5.14 s after
		// Game loads.
		Do ("wait 4.9");
		Assert.Empty (Horses);
		Do ("wait 0.2");
		Assert.Equal (5, Horses.Count);
		Assert.All (Horses, h => Assert.Contains (h.transform.position, Waypoints));
	}

	[Fact]
	public void Horses_wander_between_waypoints_and_run_from_the_wolf ()
	{
		Do ("wait 5.1");
		Assert.All (Horses, h => Assert.Equal (0, h.GetComponent<Animator> ().GetInteger ("State")));
		Do ("wait 1");
		foreach (HorseLife h in Horses) 
		{
			NavMeshAgent agent = h.GetComponent<NavMeshAgent> ();
			Assert.Contains (agent.speed, new[] { 3f, 10f });
			Assert.Contains (agent.destination, Waypoints);
			float left = agent.remainingDistance;
			int moving = agent.speed > 3f ? 2 : 1;
			// The expected state follows from the agent: 0 within 0.05 of the destination, 1
			// within 8, else 1 at speed 3 and 2 at speed 10. For example, 20 units left at speed
			// 10 expects 2, and 5 units left expects 1.
			Assert.Equal (left <= 0.05f ? 0 : left <= 8f ? 1 : moving, h.GetComponent<Animator> ().GetInteger ("State"));
		}
		HorseLife horse = Lone;
		Vector3 before = horse.GetComponent<NavMeshAgent> ().destination;
		// A lone horse is used so no neighbour stands in the way; 10 units away is near enough to
		// make it flee at speed 10 to a new destination.
		Near (horse, 10f);
		Do ("wait 0.04");
		Assert.Equal (10f, horse.GetComponent<NavMeshAgent> ().speed);
		Assert.NotEqual (before, horse.GetComponent<NavMeshAgent> ().destination);
	}

	[Fact]
	public void A_horse_sees_the_wolf_inside_its_sphere_and_the_wolf_ray_hits ()
	{
		Do ("wait 5.1");
		HorseLife horse = Lone;
		EyeSight eye = horse.GetComponent<EyeSight> ();
		Near (horse, 10f);
		Do ("wait 0.04");
		Assert.True (eye.playerInBoundry);
		Assert.True (eye.playerInSight);

		// Console.Error is redirected for one short step so the "Hit" line written at 2 units can
		// be found. It is restored before asserting, so a failure leaves no redirect behind.
		TextWriter error = Console.Error;
		var log = new StringWriter ();
		Console.SetError (log);
		Near (horse, 2f);
		Do ("wait 0.02");
		Console.SetError (error);
		Assert.Contains ("Hit", log.ToString ().Split (Environment.NewLine));

		Levels.Move (0f, 0f, 0f);
		Do ("wait 0.04");
		Assert.False (eye.playerInBoundry);
		Assert.False (eye.playerInSight);
	}

	[Fact]
	public void A_bite_takes_two_to_five_life_once_a_press_and_costs_power ()
	{
		Do ("wait 5.1");
		HorseLife horse = Lone;
		Near (horse, 3f);
		Do ("press D", "wait 0.02");
		// The bite's power cost shows one step after pressing, while the horse's life drops only
		// after the longer wait.
		Assert.InRange (WolfHealth.wolf_Power_remain, 28, 29);
		Do ("wait 0.08");
		// From 50 life, 45 to 48 means the bite removed 2 to 5.
		Assert.InRange (horse.Horse_LifeRemain, 45, 48);
		int life = horse.Horse_LifeRemain;
		// Holding D for another 0.1 s next to the horse must not bite again: a new bite needs a
		// new press.
		Near (horse, 3f);
		Do ("wait 0.1");
		Assert.Equal (life, horse.Horse_LifeRemain);
		Do ("release D", "wait 0.02");

		// No attack without more power than the bite costs.
		WolfHealth.wolf_Power_remain = 1;
		// With power 1 the press is refused entirely, and the wolf never enters attack state.
		Near (horse, 3f);
		Do ("press D", "wait 0.1");
		Assert.False (GlobalValues.in_Attack_State);
		Assert.Equal (life, horse.Horse_LifeRemain);

		// Nor from beyond a third of the horse's sight radius.
		WolfHealth.wolf_Power_remain = 30;
		// Power is restored first, so at 8 units distance alone must stop the bite.
		Do ("release D", "wait 0.02");
		Near (horse, 8f);
		Do ("press D", "wait 0.1");
		Assert.Equal (life, horse.Horse_LifeRemain);
	}

	[Fact]
	public void A_bitten_horse_shows_its_life_is_forgotten_far_away_and_falls_at_zero ()
	{
		Do ("wait 5.1");
		HorseLife horse = Lone;
		Near (horse, 3f);
		Bite ();
		Assert.True (Levels.horse_LifeUI.activeInHierarchy);
		Assert.Equal (1f, Levels.horse_LifeUI.GetComponent<CanvasGroup> ().alpha);
		Assert.Equal (horse.Horse_LifeRemain.ToString (), Levels.horse_LifeUI.GetComponentInChildren<UnityEngine.UI.Text> ().text);

		// At 60 units the horse forgets the bite: its panel hides and its life is back at 50.
		Levels.Move (horse.transform.position.x + 60f, horse.transform.position.z, 0f);
		Do ("wait 0.04");
		Assert.False (Levels.horse_LifeUI.activeInHierarchy);
		Assert.Equal (50, horse.Horse_LifeRemain);

		Vector3 place = Kill (horse).transform.position;
		Assert.Equal (horse.transform.position, place);
		Assert.Equal (1, GlobalValues.Current_Score);
	}

	[Fact]
	public void Eating_a_carcass_gives_twenty_to_twenty_nine_life_up_to_fifty ()
	{
		Do ("wait 5.1");
		DestroyDeadObject carcass = Kill (Lone);
		// The eat button stays off-screen at y -1000 at 8 units and moves to y -350 at 4 units.
		Near (carcass, 8f);
		Do ("wait 0.04");
		Assert.Equal (-1000f, Levels.eating_Btn.transform.localPosition.y);
		Near (carcass, 4f);
		Do ("wait 0.04");
		Assert.Equal (-350f, Levels.eating_Btn.transform.localPosition.y);

		WolfHealth.wolf_Life_remain = 10;
		Do ("press E", "wait 0.2", "release E", "wait 0.04");
		// The accepted range is 10 plus the 20 to 29 gain (30 to 39), widened by one at the
		// bottom.
		Assert.InRange (WolfHealth.wolf_Life_remain, 29, 39);
		Do ("wait 0.5");
		// The eaten carcass loses its collider within half a second, is inactive about 2 s later,
		// and a horse replaces the one killed.
		Assert.False (carcass.GetComponent<BoxCollider> ().enabled);
		Do ("wait 2.04");
		Assert.False (carcass.gameObject.activeInHierarchy);
		Assert.Equal (5, Horses.Count);

		DestroyDeadObject second = Kill (Lone);
		Near (second, 4f);
		// From 40, any gain of 20 or more passes 50, so the result must be capped at exactly 50.
		WolfHealth.wolf_Life_remain = 40;
		Do ("press E", "wait 0.2", "release E", "wait 0.04");
		Assert.Equal (50, WolfHealth.wolf_Life_remain);
	}

	[Fact]
	public void A_carcass_nobody_eats_goes_down_after_twenty_seconds ()
	{
		Do ("wait 5.1");
		DestroyDeadObject carcass = Kill (Lone);
		// With the wolf moved off, nobody eats the carcass: its collider lasts past 19.8 s but is
		// off by 20 s. The object stays active for about 2 s more.
		Levels.Move (0f, 0f, 0f);
		Do ("wait 19.8");
		Assert.True (carcass.GetComponent<BoxCollider> ().enabled);
		Do ("wait 0.2");
		Assert.False (carcass.GetComponent<BoxCollider> ().enabled);
		Assert.True (carcass.gameObject.activeInHierarchy);
		Do ("wait 2.02");
		Assert.False (carcass.gameObject.activeInHierarchy);
		Assert.Equal (5, Horses.Count);
	}

	[Fact]
	public void Life_falls_power_rises_and_the_game_ends_at_zero_life ()
	{
		// Over 6.5 s, life must fall by 2 or 3 from its starting value while power rises from 10
		// by 2 or 3.
		WolfHealth.wolf_Power_remain = 10;
		int life = WolfHealth.wolf_Life_remain;
		Do ("wait 6.5");
		Assert.InRange (life - WolfHealth.wolf_Life_remain, 2, 3);
		Assert.InRange (WolfHealth.wolf_Power_remain, 12, 13);
		// Power is capped at 30, and a minute of play alone does not end the game.
		Do ("wait 60");
		Assert.Equal (30, WolfHealth.wolf_Power_remain);
		Assert.False (Levels.ui.parameters.Restart_Panel.activeInHierarchy);

		// From life 1, 3.1 s reaches zero, which shows one interstitial and swaps the game panel
		// for the restart panel.
		WolfHealth.wolf_Life_remain = 1;
		Do ("wait 3.1");
		Assert.Equal (0, WolfHealth.wolf_Life_remain);
		Assert.Equal (1, AdClient.InterstitialsShown);
		Assert.False (Levels.ui.parameters.Game_Panel.activeInHierarchy);
		Assert.True (Levels.ui.parameters.Restart_Panel.activeInHierarchy);
		Assert.Equal ("Score: 0", Levels.ui.parameters.RpanelScore.text);
	}

	[Fact]
	public void The_HUD_counts_three_minutes_down_and_then_shows_the_score ()
	{
		UIParameters p = Levels.ui.parameters;
		// The clock starts at three minutes, so 1.1 s in it reads 02:59, and the move's 90 shows
		// as the map arrow's z angle.
		Do ("move 0 0 90", "wait 1.1");
		Assert.Equal ("Time: 02:59", p.timeText.text);
		Assert.Equal (WolfHealth.wolf_Life_remain + "/50", p.wolf_LifeRemain.text);
		// Bars are fractions of 50 life and 30 power, e.g. life 40 gives fill 0.8.
		Assert.Equal (WolfHealth.wolf_Life_remain / 50f, p.life_fill.fillAmount);
		Assert.Equal (WolfHealth.wolf_Power_remain / 30f, p.power_fill.fillAmount);
		Assert.Equal (90f, p.Map_Direction.localEulerAngles.z);

		Do ("wait 4.1");
		Kill (Lone);
		Assert.Equal ("1", p.scoreText.text);
		// Life is refilled before each ten-second wait so the wolf cannot die before the three
		// minutes are up.
		for (int i = 0; i < 17; i++) 
		{
			WolfHealth.wolf_Life_remain = 50;
			Do ("wait 10");
		}
		// Runs to exactly 179.5 s since load, whatever the loop used, so the clock reads 00:01.
		// The next 0.6 s crosses 180 s and ends the game.
		Host.Run (179.5f - Time.timeSinceLevelLoad);
		Assert.Equal ("Time: 00:01", p.timeText.text);
		Assert.True (p.Game_Panel.activeInHierarchy);
		Do ("wait 0.6");
		Assert.False (p.Game_Panel.activeInHierarchy);
		Assert.True (p.Restart_Panel.activeInHierarchy);
		Assert.Equal ("Score: 1", p.RpanelScore.text);
	}

	[Fact]
	public void Creep_run_and_sit_toggle_and_running_tires_the_wolf ()
	{
		UIParameters p = Levels.ui.parameters;
		// A and the Wolf_Sitt click each toggle, so doing both twice returns both to off.
		Do ("press A", "wait 0.02", "click UIScript Wolf_Sitt");
		Assert.True (GlobalValues.in_Creeping_State);
		Assert.Equal ("Creep On", p.creep_Btn.sprite.name);
		Assert.Equal ("Sit On", p.Sitting_Btn.sprite.name);
		Do ("press A", "wait 0.02", "click UIScript Wolf_Sitt");
		Assert.False (GlobalValues.in_Creeping_State);
		Assert.Equal ("Creep Off", p.creep_Btn.sprite.name);
		Assert.Equal ("Sit Off", p.Sitting_Btn.sprite.name);

		// A break starts the 25 seconds again.
		Do ("press S", "wait 20", "press S", "wait 0.1");
		// Stopping after 20 s of running resets the count, so the fresh run below must last a full
		// 25 s again.
		Assert.Equal ("Run Off", p.speedUp_Btn.sprite.name);
		// Exhaustion starts between 24.8 and 25.2 s of running and is over within 15 s.
		Do ("press S", "wait 24.8");
		Assert.Equal ("Run On", p.speedUp_Btn.sprite.name);
		Assert.False (GlobalValues.in_Exhausted_State);
		Do ("wait 0.4");
		Assert.True (GlobalValues.in_Exhausted_State);
		Do ("wait 15");
		Assert.False (GlobalValues.in_Exhausted_State);
	}

	[Fact]
	public void Pause_resume_restart_and_home ()
	{
		UIParameters p = Levels.ui.parameters;
		// While paused, the clock holds at 02:59 and no horse spawns through 5 s.
		Do ("wait 1.1", "click UIScript ShowPause_Menu", "wait 5");
		Assert.True (p.pause_Menu.activeInHierarchy);
		Assert.Equal ("Time: 02:59", p.timeText.text);
		Assert.Empty (Horses);
		// After resuming, 4.2 s brings the clock to 02:55 and the horses out, so paused time is
		// not counted.
		Do ("click UIScript Un_PauseGame", "wait 4.2");
		Assert.False (p.pause_Menu.activeInHierarchy);
		Assert.Equal ("Time: 02:55", p.timeText.text);
		Assert.Equal (5, Horses.Count);

		// Restart reloads Game with new UI parameters and no horses yet.
		Do ("click UIScript Restart_Game", "wait 0.02");
		Assert.Equal ("Game", Host.LevelName);
		Assert.NotSame (p, Levels.ui.parameters);
		Assert.Empty (Horses);

		Do ("click UIScript GoToHome", "wait 0.02");
		Assert.Equal ("Home", Host.LevelName);
		// Escape in Game goes back to Home.
		Do ("click HomeScript PlayGame Game", "wait 0.02", "press Escape", "wait 0.02");
		Assert.Equal ("Home", Host.LevelName);
	}
}
