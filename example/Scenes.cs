/*
 * Builds each scene in code, in place of Unity's scene files. Load gives SceneManager the two
 * scene names and Build as its builder, then loads one; any later load, as Engine.Frame does for a
 * requested level, runs Build again. Build makes the setting panel first, then the menu's or the
 * battle's scripts, then the scripts both scenes share. After that Fill gives each unset
 * engine-object field of the new objects an object of its own, and the skill buttons are placed by
 * the OWNER.FIELD names that Fill gives. The helpers below set fields as an inspector would.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

// The host's part of the two scenes: builds each one in code when it is loaded, with the
// objects, numbers and places that Unity's scene files would hold.
public static class Scenes
{
	// Panels that a script shows start hidden.
	static readonly string[] hidden = { "Player.GameOver", "Player.Win", "FirstPlayManager.FirstYan", "Shop.ShopPage", "Shop.FillYan",
		"Setting.SettingYan", "Setting.ButtonYan", "OnLoading.background", "ShihowManager.ShiHowYan", "ShihowManager.SuccessYan",
		"ShihowManager.NotSuccessGame", "GrandkaYanManager.GrandKaYan", "TeamYan.TeamYan1", "MainShopYan.ShopScreen" };

	// Index 0 is the menu, 1 the battle.
	public static void Load(string name)
	{
		// The order here sets Application.loadedLevel, which is the name's index in this array.
		SceneManager.scenes = new[] { "Scene1", "Scene2" };
		// LoadScene first drops every object that DontDestroyOnLoad did not keep, then calls Build
		// with the name.
		SceneManager.build = Build;
		SceneManager.LoadScene(name);
	}

	static void Build(string name)
	{
		// Objects that survived the load come first in the list, so counting them here lets Fill
		// skip them and walk only what this build makes.
		int kept = Engine.Objects.Count;
		// The panel is made in both scenes; in the menu the music controller takes its slider, bar
		// and label from under SoundYan by path.
		var sound = Setting().SoundYan.transform;
		if (name == "Scene1")
		{
			var music = Script<MusicController>("Music");
			music.gameObject.tag = "Game Music";
			music.audioSource = music.gameObject.AddComponent<AudioSource>();
			music.SlierforBackGround = sound.Find("SliderforBackGround").GetComponent<Slider>();
			music.ImageRightbar = sound.Find("SliderforBackGround/RightBar").gameObject;
			music.nerds = sound.Find("Sound per").GetComponent<Text>();
			var loading = Script<OnLoading>();
			loading.levelToLoad = "Scene2";
			loading.text = new GameObject("OnLoading.text");
			loading.text.AddComponent<GUIText>();
			Script<MainShopYan>();
			Script<TeamYan>();
			Script<ShihowManager>();
			Script<DateTimeTest>();
			Script<GrandkaYanManager>();
			Script<GrandKaGo>();
		}
		else
		{
			Battle();
		}
		Script<Shop>();
		Script<IAPManager>();
		Script<DigitalController>();
		// The copy lets Fill add objects while the list is walked; objects that Fill adds are not
		// filled in turn.
		foreach (var o in Engine.Objects.Skip(kept).ToList())
		{
			Fill(o);
		}
		// Worked example: i = 1 puts SkillButton1 at (540, 400), its Fack copy 100 lower at (540,
		// 300), and both SkillManager objects for 1 at (1080, 100); each step of i moves the
		// buttons 100 and the managers 80 to the right.
		for (int i = 1; i <= 3; i++)
		{
			Place("Setting.SkillButton" + i, 440 + 100 * i, 400);
			Place("Setting.SkillButton" + i + "Fack", 440 + 100 * i, 300);
			Place("Setting.SkillManagerInshin" + i, 1000 + 80 * i, 100);
			Place("Setting.SkillManager" + i, 1000 + 80 * i, 100);
		}
	}

	// The setting panel of both scenes, with the children that MusicController looks up.
	static Setting Setting()
	{
		var setting = Script<Setting>();
		setting.gameObject.tag = "SettingMananger";
		setting.gameObject.AddComponent<ButtonSkillMan>();
		// SoundYan is set here, so Fill leaves it alone; the children under it are not fields and
		// are found by path.
		setting.SoundYan = Child(setting.gameObject, "SoundYan", 0, 0);
		setting.SoundYan.SetActive(false);
		var slider = Child(setting.SoundYan, "SliderforBackGround", 0, 0);
		slider.AddComponent<Slider>();
		Child(slider, "RightBar", 0, 0);
		Child(setting.SoundYan, "Sound per", 0, 0).AddComponent<Text>();
		return setting;
	}

	static void Battle()
	{
		// The name MainCamera matters: M2 looks up the camera script by that name every frame.
		var camera = Script<onCameraForMoveObject>("MainCamera");
		camera.gameObject.tag = "MainCamera";
		camera.transform.position = new Vector3(0, 20, 0);
		camera.gameObject.AddComponent<Camera>();
		camera.gameObject.AddComponent<ScreenFix>();
		camera.myThrowForceaddr = 10;
		camera.myMaxThrowForce = 30;
		var floor = new GameObject("Floor") { tag = "floor" };
		floor.AddComponent<Collider>().radius = 40;
		var wall = Script<onWallTriger>();
		wall.transform.position = new Vector3(19, 0.5f, 0);
		wall.gameObject.AddComponent<Collider>();

		// One inactive snowball prefab serves the player and both teammates, M2 and M3.
		var ball = Ball<onSnowBall>("snowball");
		var bom = Prefab<SnowBallBom>();
		Script<onDeezanHealthMn>();

		var player = Character<onMyController>("Player", 0, -6, ball);
		player.gameObject.AddComponent<onCantMove>();
		// These override the values Character gives every character: 5 hit points instead of 3,
		// team 1, and no throwing by itself.
		player.myHP = 5;
		player.myTeam = 1;
		player.isAutoAttack = false;
		player.mySkill2SnowBall = Ball<Skill2SnowBall>("Skill2SnowBall");
		// Skill points sit 1.2 ahead of the player, from x + 1 to x - 1; with the player at (0,
		// 0.5, -6), SkillPointTOP lands at (1, 0.5, -4.8).
		player.mySkillPointTOP = Child(player.gameObject, "SkillPointTOP", 1, 1.2f);
		player.mySkillPointTOP2 = Child(player.gameObject, "SkillPointTOP2", 0.5f, 1.2f);
		player.mySkillPointTOP3 = Child(player.gameObject, "SkillPointTOP3", 0, 1.2f);
		player.mySkillPointMid = Child(player.gameObject, "SkillPointMid", -0.5f, 1.2f);
		player.mySkillPointDown = Child(player.gameObject, "SkillPointDown", -1, 1.2f);
		player.mySkillSnowBallOneTop = Ball<SkillOneSnowBallTOP>("snowball");
		player.mySkillSnowBallOneTop2 = Ball<SkillOneSnowBallTOP2>("snowball");
		player.mySkillSnowBallOneTop3 = Ball<SkillOneSnowBallTOP3>("snowball");
		player.mySkillSnowBallOneMid = Ball<SkillOneSnowBallMid>("snowball");
		player.mySkillSnowBallOneDown = Ball<SkillOneSnowBallDown>("snowball");
		camera.FirePoint = player.myFirePoint;
		camera.SnowWall = Prefab<onSnowWallTriger>();
		camera.SnowWall.AddComponent<Collider>().radius = 1.5f;
		// The trigger hangs under the player and takes the player's Animator, if it has one; its
		// hp slider starts at the player's 5 hit points.
		var trigger = Trigger<onMyTeamTrigger>(player, "PlayerTrigger", bom);
		trigger.hp = new GameObject("PlayerTrigger.hp").AddComponent<Slider>();
		trigger.hp.value = player.myHP;

		var friendBall = Ball<onSnowBallNew>("snowball");
		var friend1 = Character<OnFriend1Controller>("Friend1", -4, -5, friendBall);
		friend1.myTeam = 2;
		Trigger<OnFriendTriger>(friend1, "Friend1Trigger", bom).gameObject.AddComponent<FriendDontShootMe>();
		var friend2 = Character<OnFriend1Controller2>("Friend2", 4, -5, friendBall);
		friend2.myTeam = 3;
		Trigger<OnFriendTriger1>(friend2, "Friend2Trigger", bom).gameObject.AddComponent<FriendDontShootMe>();
		// The teammates carry a controller as the player does, for onSnowBall to read; it does not run.
		var m2 = Character<M2>("M2", -9, -9, ball).gameObject;
		var m3 = Character<M3>("M3", 9, -9, ball).gameObject;
		m2.GetComponent<M2>().myTeam = 2;
		m3.GetComponent<M3>().myTeam = 3;
		// Fill skips disabled scripts, so these controllers keep their engine-object fields unset.
		m2.AddComponent<onMyController>().enabled = false;
		m3.AddComponent<onMyController>().enabled = false;
		// Index 0 is empty so that each index matches a team number: 1 is the player, 2 is M2 and
		// 3 is M3; myTeamMod 1 selects the player.
		camera.myTeam = new[] { null, player.gameObject, m2, m3 };
		camera.myTeamMod = 1;

		// The enemies face the player's side and throw toward it.
		var enemyBall = Ball<onSnowBall_deezan>("snowball_D");
		// Named SnowBallBomBig; the small bomb above takes its type's name instead.
		var bomBig = Prefab<SnowBallBom>("SnowBallBomBig");
		Enemy<onDeeZan>("Enemy1", 0, 5, enemyBall, bom, bomBig);
		Enemy<onDeeZan2>("Enemy2", -7, 9, enemyBall, bom, bomBig);
		Enemy<onDeeZan3>("Enemy3", 7, 9, enemyBall, bom, bomBig);

		Script<FirstPlayManager>();
		var bar = Script<HpUiBar>();
		bar.slider = trigger.hp;
		bar.target = player.gameObject;
		var label = Script<onUGUI_Texturefollow>();
		label.gameObject.AddComponent<Text>().text = "Enemy1";
		// Enemy1 was made a few lines above, so the label already has a target here.
		label.target = GameObject.Find("Enemy1");
		label.Offset = new Vector3(0, 40, 0);
		label.a = (RectTransform)label.transform;
		var battleMusic = Script<MusicController0>();
		battleMusic.audioSource = battleMusic.gameObject.AddComponent<AudioSource>();
	}

	/// <summary>
	/// Without a name the object takes the type's name, e.g. Script&lt;Shop&gt;() makes "Shop",
	/// which becomes the OWNER part of names that Fill gives, as in Shop.ShopPage.
	/// </summary>
	static T Script<T>(string name = null) where T : MonoBehaviour, new() => new GameObject(name ?? typeof(T).Name).AddComponent<T>();

	static GameObject Child(GameObject parent, string name, float x, float z)
	{
		var child = new GameObject(name);
		child.transform.parent = parent.transform;
		// The child keeps the parent's height and sits x and z away from it.
		child.transform.position = parent.transform.position + new Vector3(x, 0, z);
		return child;
	}

	// A character: its script, set as an inspector would set one that throws by itself, an
	// animator where the script plays one, a select plane under it and a fire point in front.
	// The characters' scripts are classes of their own with the same fields.
	static T Character<T>(string name, float x, float z, GameObject ball) where T : MonoBehaviour, new()
	{
		var script = Script<T>(name);
		var o = script.gameObject;
		o.transform.position = new Vector3(x, 0.5f, z);
		// When T has no an1 field the whole call is skipped, argument included, so that character
		// gets no Animator.
		typeof(T).GetField("an1")?.SetValue(script, o.AddComponent<Animator>());
		// dynamic lets one method set same-named fields on unrelated classes; a T that lacks any
		// field set below throws at run time.
		dynamic c = script;
		c.myHP = 3;
		c.myFirePoint = Child(o, "FirePoint", 0, 1.2f);
		c.mySelectPlane = Child(o, "SelectPlane", 0, 0);
		o.transform.Find("SelectPlane").gameObject.AddComponent<MeshRenderer>();
		c.mySnowBall = ball;
		c.myMoveSpeed = 1.5f;
		c.myThrowForceaddr = 1;
		c.myMaxThrowForce = 3;
		c.isAutoAttack = true;
		return script;
	}

	// The collider under a character that takes its hits.
	static T Trigger<T>(Component character, string name, GameObject bom) where T : MonoBehaviour, new()
	{
		var script = Script<T>(name);
		script.transform.parent = character.transform;
		script.gameObject.AddComponent<Collider>();
		dynamic c = script;
		c.myFatherObject = character.gameObject;
		// This is the character's Animator, or null when Character added none.
		c.an1 = character.GetComponent<Animator>();
		c.SnowBallBom = bom;
		return script;
	}

	static void Enemy<T>(string name, float x, float z, GameObject ball, GameObject bom, GameObject bomBig) where T : MonoBehaviour, new()
	{
		var script = Script<T>(name);
		var o = script.gameObject;
		o.tag = "deezan";
		o.transform.position = new Vector3(x, 0.5f, z);
		o.AddComponent<SphereCollider>();
		dynamic c = script;
		c.an1 = o.AddComponent<Animator>();
		c.Auds = o.AddComponent<AudioSource>();
		c.myFirePoint = Child(o, "FirePoint", 0, -1.2f);
		c.mySnowBall = ball;
		c.mySnowBallBom = bom;
		c.mySnowBallBomBig = bomBig;
		c.myThrowForceaddr = 1;
		// An enemy's throw force tops out at 2, against 3 for the characters.
		c.myMaxThrowForce = 2;
	}

	// A prefab stays out of the running scene until Instantiate makes an active copy of it.
	static GameObject Prefab<T>(string name = null) where T : MonoBehaviour, new()
	{
		var o = Script<T>(name).gameObject;
		// Engine runs Awake, Start and Update only for active objects, so the prefab's script
		// stays idle.
		o.SetActive(false);
		return o;
	}

	static GameObject Ball<T>(string tag) where T : MonoBehaviour, new()
	{
		// Example: Ball<onSnowBall>("snowball") makes an inactive object named onSnowBall, tagged
		// snowball, with a Rigidbody and a Collider.
		var o = Prefab<T>();
		o.tag = tag;
		o.AddComponent<Rigidbody>();
		o.AddComponent<Collider>();
		return o;
	}

	static void Place(string name, float x, float y) => GameObject.Find(name).transform.position = new Vector3(x, y, 0);

	// Each public engine-object field that the scene left unset gets an object of its own,
	// named OWNER.FIELD and carrying the field's component.
	static void Fill(GameObject owner)
	{
		// Only enabled scripts from the game's own assembly, the one holding Shop, are filled;
		// engine components and disabled scripts keep their fields.
		foreach (var script in owner.GetComponents<MonoBehaviour>().Where(s => s.enabled && s.GetType().Assembly == typeof(Shop).Assembly))
		{
			// GetFields() gives public instance fields; a field counts as unset when it holds null
			// as UnityEngine.Object compares it.
			foreach (var field in script.GetType().GetFields().Where(f => typeof(Object).IsAssignableFrom(f.FieldType) && (Object)f.GetValue(script) == null))
			{
				var name = owner.name + "." + field.Name;
				// An AudioClip is not a component, so it gets a bare clip with that name instead
				// of an object.
				if (field.FieldType == typeof(AudioClip))
				{
					field.SetValue(script, new AudioClip { name = name });
					continue;
				}
				// An object that already has the name is reused rather than made a second time.
				var o = Engine.Objects.FirstOrDefault(x => x.name == name) ?? new GameObject(name);
				// Listed panels start hidden and all others start active; a reused object has its
				// state set again.
				o.SetActive(!hidden.Contains(name));
				// Example: DateTimeTest.dateTimeText, a Text field, gets the object
				// "DateTimeTest.dateTimeText" with a Text added; a GameObject field takes the
				// object itself, and a matching component already on the object is used before a
				// new one is added.
				field.SetValue(script, field.FieldType == typeof(GameObject) ? o : o.GetComponents<Component>().FirstOrDefault(field.FieldType.IsInstanceOfType)
					?? typeof(GameObject).GetMethod("AddComponent").MakeGenericMethod(field.FieldType).Invoke(o, null));
			}
		}
	}
}
