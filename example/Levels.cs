/*
 * Builds the two levels in code and hands them to Host: Start resets the run, registers Home at
 * index 0 and Game at index 1, and loads Home at once. Each builder makes objects that enter the
 * scene as they are created, while objects from Host.Prefab stay outside it. The static fields
 * keep the objects last built so that Move and Program's show command can reach them. After a
 * level change, the other level's references point at destroyed objects, which test false.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The engine host's part: the two levels' objects, built in code with the names, tags and fields
/// that the scripts look up.
/// </summary>
public static class Levels {

	public static HomeScript			home;
	public static HeaderAnimation		header;
	public static UIScript				ui;
	public static ObjectPool			pool;
	public static GameObject			wolf;
	public static GameObject			eating_Btn;
	public static GameObject			horse_LifeUI;

	public static void Start(int seed)
	{
		// Begin must run first, since it clears the scene and the level list and resets static
		// fields; Load(0) then builds the first level added after it.
		Host.Begin (typeof(HomeScript).Assembly, seed);
		Host.AddLevel ("Home", Home);
		Host.AddLevel ("Game", Game);
		Application.bundleIdentifier = "com.example.wolfhunt";
		Host.Load (0);
	}

	static void Home()
	{
		home = new GameObject ("Home").AddComponent<HomeScript> ();
		home.loadingImage = new GameObject ("Loading Image");
		// The banner is a prefab, outside the scene, so its AdBanner gets no Awake or Start until
		// a copy of it is made in the scene.
		GameObject banner = Host.Prefab ("AdBanner");
		AdBanner ads = banner.AddComponent<AdBanner> ();
		ads.bannerUnitId = "banner-unit";
		ads.interstitialUnitId = "interstitial-unit";
		home.addbanner = banner;
		header = new GameObject ("Header").AddComponent<HeaderAnimation> ();
		header.normalPosition = new Vector2 (0f, 200f);
		header.AdsPosition = new Vector2 (0f, 100f);
	}

	static void Game()
	{
		wolf = new GameObject ("Wolf") { tag = Tags.Player };
		wolf.AddComponent<WolfHealth> ();
		wolf.AddComponent<WolfPhysics> ();
		// A solid sphere, so rays can hit the wolf; while it overlaps a trigger, both objects get
		// trigger messages each frame.
		wolf.AddComponent<SphereCollider> ().radius = 1f;

		ui = new GameObject ("UI").AddComponent<UIScript> ();
		UIParameters p = ui.parameters;
		p.Game_Panel = new GameObject ("Game Panel");
		p.pause_Menu = new GameObject ("Pause Menu");
		p.Restart_Panel = new GameObject ("Restart Panel");
		p.timeText = Part<Text> ("Clock", p.Game_Panel);
		p.scoreText = Part<Text> ("Score", p.Game_Panel);
		p.wolf_LifeRemain = Part<Text> ("Life", p.Game_Panel);
		p.wolf_PowerRemain = Part<Text> ("Power", p.Game_Panel);
		p.RpanelScore = Part<Text> ("Final", p.Restart_Panel);
		p.life_fill = Part<Image> ("Life Fill", p.Game_Panel);
		p.power_fill = Part<Image> ("Power Fill", p.Game_Panel);
		p.creep_Btn = Part<Image> ("Creep Button", p.Game_Panel);
		p.Attack_Btn = Part<Image> ("Attack Button", p.Game_Panel);
		p.Sitting_Btn = Part<Image> ("Sit Button", p.Game_Panel);
		p.speedUp_Btn = Part<Image> ("Run Button", p.Game_Panel);
		p.Map_Direction = Part<Transform> ("Map Arrow", p.Game_Panel);
		p.Creep_Btn_Sprites = Sprites ("Creep");
		p.Speed_UP_Btn_Sprites = Sprites ("Run");
		p.Sitting_Btn_Sprites = Sprites ("Sit");
		// Each button starts on index 0 of its pair, the sprite whose name ends in Off; show
		// prints these names.
		p.creep_Btn.sprite = p.Creep_Btn_Sprites[0];
		p.speedUp_Btn.sprite = p.Speed_UP_Btn_Sprites[0];
		p.Sitting_Btn.sprite = p.Sitting_Btn_Sprites[0];

		eating_Btn = new GameObject ("Eat Button") { tag = Tags.eating_Btn };
		// With no parent, localPosition sets the world position, here y -1000; show reports this
		// y.
		eating_Btn.transform.localPosition = Vector2.down * 1000f;
		horse_LifeUI = new GameObject ("Horse Life UI") { tag = Tags.horse_lifeUI };
		horse_LifeUI.AddComponent<CanvasGroup> ().alpha = 0f;
		Part<Text> ("Horse Life", horse_LifeUI);

		GameObject horse = Host.Prefab ("Horse");
		horse.AddComponent<HorseLife> ();
		// The Animator is added and handed to HorseAI in one step; show reads its State integer.
		horse.AddComponent<HorseAI> ().animator = horse.AddComponent<Animator> ();
		horse.AddComponent<EyeSight> ();
		SphereCollider sight = horse.AddComponent<SphereCollider> ();
		// For example, a wolf sphere of radius 1 overlaps this one when the centres are at most 16
		// apart: wolf at (10,0,10) and horse at the origin are about 14.1 apart.
		sight.radius = 15f;
		sight.isTrigger = true;
		horse.AddComponent<BoxCollider> ().size = new Vector3 (1.5f, 2f, 2.5f);
		horse.AddComponent<NavMeshAgent> ();
		GameObject carcass = Host.Prefab ("Carcass");
		carcass.AddComponent<DestroyDeadObject> ();
		carcass.AddComponent<ShowEatingBtn> ();
		carcass.AddComponent<BoxCollider> ().size = new Vector3 (2.5f, 1f, 1.5f);
		pool = new GameObject ("ObjectPool").AddComponent<ObjectPool> ();
		pool.Parameter.horse_Alive_Prefab = horse;
		pool.Parameter.horse_Dead_Prefab = carcass;
		pool.Parameter.horse_Objects_Parrent = new GameObject ("Horses");
		new GameObject ("AddObjects").AddComponent<AddObjects> ();

		// Four paths in the map's corners, each a root and three waypoints.
		for (int i = 1; i <= 4; i++) 
		{
			// Odd i takes x 60 and i up to 2 takes z 60, giving corners (60,0,60), (-60,0,60),
			// (60,0,-60) and (-60,0,-60).
			Vector3 corner = new Vector3 (i % 2 == 1 ? 60f : -60f, 0f, i <= 2 ? 60f : -60f);
			GameObject path = new GameObject ("Path" + i);
			path.transform.position = corner;
			// This sets world position, so each waypoint is the corner plus its offset; for Path1
			// the first is (80,0,60).
			Part<Transform> ("Waypoint", path).position = corner + new Vector3 (20f, 0f, 0f);
			Part<Transform> ("Waypoint", path).position = corner + new Vector3 (0f, 0f, 20f);
			Part<Transform> ("Waypoint", path).position = corner + new Vector3 (-20f, 0f, -10f);
		}
	}

	/// <summary>
	/// The player's joystick and the wolf's character belong to the scene: this stands in for them.
	/// </summary>
	public static void Move(float x, float z, float yaw)
	{
		// y is set to 0 each time; yaw is in degrees about the y axis, so a yaw of 90 turns the
		// wolf's forward to +x.
		wolf.transform.position = new Vector3 (x, 0f, z);
		wolf.transform.localEulerAngles = new Vector3 (0f, yaw, 0f);
	}

	/// <summary>
	/// Makes a new object with this name under parent and returns its T.
	/// </summary>
	static T Part<T>(string name, GameObject parent) where T : Component
	{
		GameObject g = new GameObject (name);
		g.transform.SetParent (parent.transform);
		// A new GameObject already holds a Transform, so for T Transform the existing one is
		// returned; adding would give a second.
		return g.GetComponent<T> () ?? g.AddComponent<T> ();
	}

	static Sprite[] Sprites(string button)
	{
		// Index 0 is the off sprite and index 1 the on sprite, named from the button, as "Creep
		// Off" and "Creep On".
		return new[] { new Sprite { name = button + " Off" }, new Sprite { name = button + " On" } };
	}
}
