/*
 * Builds each scene in code when Host.Load runs the action registered under its name. The scripts
 * find what they look for by name, tag and field. Small helpers create an object under a parent
 * with its components, tag it, place it, or turn one component off. Button adds the collider,
 * click sound and Background sprite that the button scripts and the click command rely on. Panels
 * and enemies that are copied in later are built as prefabs and kept out of the scene until
 * Instantiate. Host.laying stays set during layout, so no Awake runs until the whole scene exists.
 */
using System;
using UnityEngine;

/// <summary>
/// Unity's part: the scenes that the scripts look up, laid out by the names, tags and wiring they
/// use. No art: sprites and labels are blank until the scripts set them.
/// </summary>
public static class Scenes
{
	public static void Register()
	{
		Host.scenes["Welcome"] = Welcome;
		Host.scenes["menu"] = Menu;
		// The two maps share one layout and differ only in the enemy scripts. AWP_Map uses
		// EnemyMap3 for both of its enemies.
		Host.scenes["CS"] = () => Map(typeof(Enemy), typeof(Zombie));
		Host.scenes["ice_world"] = () => Map(typeof(Enemy), typeof(Zombie));
		Host.scenes["AWP_Map"] = () => Map(typeof(EnemyMap3), typeof(EnemyMap3));
	}

	static GameObject Obj(string name, GameObject parent, params Type[] components)
	{
		GameObject go = new GameObject(name);
		if (parent != null) go.transform.parent = parent.transform;
		// During layout AddComponent wakes nothing. Host.Load calls Awake for the whole scene
		// afterwards.
		foreach (Type t in components) go.AddComponent(t);
		return go;
	}

	static GameObject Tagged(string name, params Type[] components)
	{
		GameObject go = Obj(name, null, components);
		// The tag equals the name, so EnemyShoot's FindGameObjectWithTag("Player") finds the
		// player that Map builds.
		go.tag = name;
		return go;
	}

	/// <summary>A button: a collider for taps, a click sound and a "Background" sprite.</summary>
	static GameObject Button(Type script, string name, GameObject parent, string sprite = "")
	{
		GameObject go = Obj(name, parent, typeof(BoxCollider), typeof(UIButtonSound), script);
		// ButtonDownUp.Show hides a button by turning off this Background sprite together with the
		// collider.
		Obj("Background", go, typeof(UISprite)).GetComponent<UISprite>().spriteName = sprite;
		return go;
	}

	static T Off<T>(GameObject go) where T : Behaviour
	{
		T c = go.GetComponent<T>();
		// The object must carry T. Otherwise GetComponent returns null and this line throws.
		c.enabled = false;
		return c;
	}

	static void At(GameObject go, float x, float y, float z)
	{
		go.transform.position = new Vector3(x, y, z);
	}

	static void Point(string name, string tag, float x, float z)
	{
		GameObject go = Obj(name, null);
		go.tag = tag;
		At(go, x, 0, z);
	}

	static void Welcome()
	{
		GameObject camera = Obj("Camera", null, typeof(Camera));
		Button(typeof(BPlay), "BPlay", camera);
		Button(typeof(BSetting), "BSetting", camera);
		Button(typeof(BMore), "BMore", camera);
		// Prefab takes the panel out of the scene roots, so Find can't see it and its buttons get
		// no calls until a copy is made.
		GameObject exitPanel = Host.Prefab(Obj("ExitPanel", null));
		Button(typeof(ButttonCancel), "BCancel", exitPanel);
		Button(typeof(ExitGame), "BQuit", exitPanel);
		Button(typeof(BExit), "BExit", camera).GetComponent<BExit>().exitPanel = exitPanel;
		Tagged("Music", typeof(SceneMusic), typeof(AudioSource));
		Tagged("Ad", typeof(MyAdManger));
		Tagged("Cb", typeof(MyCBManager));
	}

	static void Menu()
	{
		GameObject panel = Obj("Panel", null);
		GameObject map = Obj("MapPanel", panel);
		GameObject setting = Obj("SettingPanel", panel);
		GameObject more = Obj("MorePanel", panel);
		GameObject rank = Obj("RankPanel", panel);
		GameObject[] panels = { map, setting, more, rank };
		Obj("BackGround", panel, typeof(DealButtons)).GetComponent<DealButtons>().panels = panels;
		// Turning the panels off wakes nothing during layout. DealButtons.Start later turns on the
		// panel that MyDefine.panelID names.
		foreach (GameObject p in panels) p.SetActive(false);
		string[] tabs = { "BBack", "", "BRank", "FireStrikeUI_13", "BMap", "FireStrikeUI_11", "BPlay", "", "BSetting", "FireStrikeUI_15", "BMore", "FireStrikeUI_29" };
		// tabs holds name and sprite pairs, read two at a time. BRank gets FireStrikeUI_13, while
		// BBack and BPlay keep blank sprites.
		for (int i = 0; i < tabs.Length; i += 2) Button(typeof(MenuSceneButtons), tabs[i], panel, tabs[i + 1]);
		Off<UILabel>(Obj("LabelLoading", panel, typeof(UILabel))).text = "Loading...";
		GameObject rate = Host.Prefab(Obj("RatePanel", null));
		Button(typeof(Rate), "BRate", rate);
		Button(typeof(Later), "BLater", rate);
		Button(typeof(DontShow), "BDontShow", rate);
		Obj("Menu", null, typeof(Menu)).GetComponent<Menu>().ratePanel = rate;
		Tagged("Ad", typeof(MyAdManger));
		Tagged("LeaderBoard", typeof(Leaderboards));

		// Map panel: three pages of fifteen levels, shared by the six maps.
		GameObject[] pages = new GameObject[3];
		for (int p = 0; p < 3; p++)
		{
			pages[p] = Host.Prefab(Obj("Page" + (p + 1), null));
			// Levels are numbered across pages as p*15+i, with p counted from 0. The first slot of
			// the second page is therefore "16".
			for (int i = 1; i <= 15; i++)
				Obj("CheckSprite", Button(typeof(Level1), (p * 15 + i).ToString(), pages[p]), typeof(UISprite));
		}
		for (int m = 1; m <= 6; m++)
		{
			GameObject b = Button(typeof(MapPanelButtons), "BMap" + m, map);
			// All six map buttons hold the same three pages.
			b.GetComponent<MapPanelButtons>().blocksList = pages;
			Off<UISprite>(Obj("Selected", b, typeof(UISprite)));
		}
		Button(typeof(ButtonDownUp), "BNext", map);
		Button(typeof(ButtonDownUp), "BPrev", map);

		// Setting panel: each slider tells its label.
		Reset reset = Button(typeof(Reset), "BReset", setting).GetComponent<Reset>();
		// Arguments are evaluated left to right, so each label is built, and stored on Reset,
		// before its slider. Slider then makes that label the slider's event receiver.
		reset.volumeSlider = Slider("VolumeSlider", setting, reset.volumeValue = Label("VolumeValue", setting, typeof(LVolumeValue)));
		reset.lSlider = Slider("LSlider", setting, reset.lValue = Label("LValue", setting, typeof(LSensitivityValue)));
		reset.rSlider = Slider("RSlide", setting, reset.rValue = Label("RValue", setting, typeof(RSensitivityValue)));

		Button(typeof(Link), "BLink", more);
		Button(typeof(Link1), "BLink1", more);
		for (int i = 1; i <= 6; i++)
		{
			// Looks up the ScoreMap and rank scripts by name in the game's assembly. ScoreMap1 to
			// ScoreMap6 and rank1 to rank6 must all exist, because a null type makes AddComponent
			// throw.
			Label("ScoreMap" + i, rank, typeof(Menu).Assembly.GetType("ScoreMap" + i));
			Button(typeof(Menu).Assembly.GetType("rank" + i), "rank" + i, rank);
		}
	}

	static UILabel Label(string name, GameObject parent, Type script)
	{
		return Obj(name, parent, typeof(UILabel), script).GetComponent<UILabel>();
	}

	static UISlider Slider(string name, GameObject parent, UILabel label)
	{
		UISlider slider = Obj(name, parent, typeof(UISlider), typeof(Slider)).GetComponent<UISlider>();
		slider.eventReceiver = label.gameObject;
		return slider;
	}

	/// <summary>A map scene: the player at the origin looking along z, cover points and enemies ahead.</summary>
	static void Map(Type enemyA, Type enemyB)
	{
		Obj("MainCamera", null, typeof(Camera)).tag = "MainCamera";
		GameObject panel = Obj("Panel", null);
		GameObject player = Tagged("Player", typeof(RightControl), typeof(InitWeapons), typeof(PlayerHealth));
		// EnemyShoot aims at theTarget. Damage sent upwards from it reaches PlayerHealth on the
		// player.
		At(Obj("theTarget", player), 0, 1, 0);
		At(Obj("theTarget1", player), 0, 1.5f, 0);
		string[] gunNames = { "M16A2", "W066", "M870", "Barrett" };
		GameObject[] guns = new GameObject[gunNames.Length];
		for (int i = 0; i < guns.Length; i++)
		{
			guns[i] = Obj(gunNames[i], player);
			// The guns start hidden, and InitWeapons receives them as its list below.
			guns[i].SetActive(false);
		}
		player.GetComponent<InitWeapons>().allWeapons = guns;
		GameObject awp = Obj("AWP", player, typeof(AWPFireEnd));

		// Each point is an empty marker on the ground with the given tag, 30 to 60 units ahead of
		// the player.
		Point("Target1", "Untagged", 10, 30);
		Point("Target2", "Untagged", -10, 30);
		Point("Target5", "Untagged", 20, 40);
		Point("Target6", "Untagged", -20, 40);
		Point("Hide1", "TargetHide", -15, 60);
		Point("Hide2", "TargetHide", 15, 60);
		Point("Shoot1", "TargetShoot", -8, 35);
		Point("Shoot2", "TargetShoot", 8, 35);

		GameObject coin = Host.Prefab(Obj("CoinLabel", null, typeof(UILabel), typeof(CoinLabel)));
		Obj("ScoreLabel", panel, typeof(ScoreLabel)).GetComponent<ScoreLabel>().coinLabel = coin.transform;
		Off<UISprite>(Obj("HeadShoot", panel, typeof(UISprite), typeof(headShoot)));

		GameObject aim = Button(typeof(MyAim), "BAim", panel);
		aim.tag = "MyAim";
		// With the collider off, "click BAim" answers "is off" until something turns the collider
		// back on.
		Off<BoxCollider>(aim);
		Off<UISprite>(aim.transform.FindChild("Background").gameObject);
		MyAim myAim = aim.GetComponent<MyAim>();
		myAim.NearToFar = Obj("NearToFar", panel, typeof(UISlider)).GetComponent<UISlider>();
		myAim.NearToFar.eventReceiver = aim;
		myAim.NearToFar.gameObject.SetActive(false);
		myAim.nearSprite = Off<UISprite>(Obj("NearSprite", panel, typeof(UISprite)));
		myAim.rightControl = player.GetComponent<RightControl>();
		// Find works here because MainCamera was created at the top of this method and is already
		// an active root. Placed above that line, this lookup would find nothing.
		myAim.theMainCamera = GameObject.Find("MainCamera").GetComponent<Camera>();
		myAim.wapGun = Obj("AWPGun", awp, typeof(SkinnedMeshRenderer));
		myAim.wapHand = Obj("AWPHand", awp, typeof(SkinnedMeshRenderer));
		myAim.buttonsDisabledWhenAiming = new[] { Obj("BFire", panel), Obj("BReload", panel) };
		myAim.buttonAddLife = Obj("BAddLife", panel);

		Level level = Tagged("Level", typeof(Level)).GetComponent<Level>();
		// The life bar starts hidden. SetEnemyLifeBar shows it, and Level.Update hides it again
		// after a second.
		level.lifeBar = Obj("LifeBar", null, typeof(UISlider)).GetComponent<UISlider>();
		level.lifeBar.gameObject.SetActive(false);
		// ShowBuyPanel copies this prefab under the object named "Panel" that is built above.
		level.buyPanel = Host.Prefab(Obj("BuyPanel", null));
		for (int i = 1; i <= 4; i++) Button(typeof(BuyGuns), "Gun" + i, level.buyPanel);
		Off<UILabel>(Obj("Notice", level.buyPanel, typeof(UILabel), typeof(Notice)));
		Obj("money", level.buyPanel, typeof(UILabel), typeof(Money));
		// Both enemies stand 40 units ahead, 10 to each side. Level brings them in one after
		// another and names the copies Enemy1 and Enemy2.
		level.enemies = new[] { Enemy(enemyA, -10, 40), Enemy(enemyB, 10, 40) };
	}

	/// <summary>An enemy prefab facing the player, with its life bar point, fire point and muzzle flash.</summary>
	static GameObject Enemy(Type script, float x, float z)
	{
		GameObject enemy = Host.Prefab(Obj(script.Name, null, typeof(NavMeshAgent), typeof(Animator), typeof(AudioSource), typeof(EnemyShoot), typeof(EnemyDamageReceiver), script));
		At(enemy, x, 0, z);
		// Turned 180 degrees, the enemy faces back along z toward the player at the origin.
		enemy.transform.eulerAngles = new Vector3(0, 180, 0);
		// The children are placed in world coordinates from the same x and z. The life bar point
		// sits 2.2 up, and the fire point sits 1.5 up and half a unit nearer the player.
		At(Obj("LifeBarPos", enemy), x, 2.2f, z);
		GameObject fire = Obj("FirePos", enemy);
		At(fire, x, 1.5f, z - 0.5f);
		GameObject flash = Obj("MuzzleFlash", fire, typeof(MeshRenderer), typeof(EnemyGunEffect));
		Enemy soldier = enemy.GetComponent<Enemy>();
		EnemyMap3 sniper = enemy.GetComponent<EnemyMap3>();
		// GetComponent also matches subclasses, and a script that is neither Enemy nor EnemyMap3
		// gets no fire point or flash. Instantiate remaps these references, so each copy points at
		// its own FirePos and MuzzleFlash.
		if (soldier != null)
		{
			soldier.theFirePositionTransform = fire.transform;
			soldier.shootEffect = flash;
		}
		if (sniper != null)
		{
			sniper.theFirePositionTransform = fire.transform;
			sniper.shootEffect = flash;
		}
		return enemy;
	}
}
