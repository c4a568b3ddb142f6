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
		SceneManager.scenes = new[] { "Scene1", "Scene2" };
		SceneManager.build = Build;
		SceneManager.LoadScene(name);
	}

	static void Build(string name)
	{
		int kept = Engine.Objects.Count;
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
			Script<IAPManager>();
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
		Script<DigitalController>();
		foreach (var o in Engine.Objects.Skip(kept).ToList())
		{
			Fill(o);
		}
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

		var ball = Prefab<onSnowBall>("SnowBall", "snowball");
		var bom = Prefab<SnowBallBom>("SnowBallBom", "Untagged");
		var health = Script<onDeezanHealthMn>();

		var player = Thrower<onMyController>("Player", 0, -6);
		var me = player.GetComponent<onMyController>();
		player.AddComponent<onCantMove>();
		me.myHP = 5;
		me.myTeam = 1;
		me.an1 = player.GetComponent<Animator>();
		me.myFirePoint = player.transform.Find("FirePoint").gameObject;
		me.mySelectPlane = player.transform.Find("SelectPlane").gameObject;
		me.mySnowBall = ball;
		me.mySkill2SnowBall = Prefab<Skill2SnowBall>("Skill2SnowBall", "Skill2SnowBall");
		me.mySkillPointTOP = Child(player, "SkillPointTOP", 1, 1.2f);
		me.mySkillPointTOP2 = Child(player, "SkillPointTOP2", 0.5f, 1.2f);
		me.mySkillPointTOP3 = Child(player, "SkillPointTOP3", 0, 1.2f);
		me.mySkillPointMid = Child(player, "SkillPointMid", -0.5f, 1.2f);
		me.mySkillPointDown = Child(player, "SkillPointDown", -1, 1.2f);
		me.mySkillSnowBallOneTop = Prefab<SkillOneSnowBallTOP>("SkillOneSnowBallTOP", "snowball");
		me.mySkillSnowBallOneTop2 = Prefab<SkillOneSnowBallTOP2>("SkillOneSnowBallTOP2", "snowball");
		me.mySkillSnowBallOneTop3 = Prefab<SkillOneSnowBallTOP3>("SkillOneSnowBallTOP3", "snowball");
		me.mySkillSnowBallOneMid = Prefab<SkillOneSnowBallMid>("SkillOneSnowBallMid", "snowball");
		me.mySkillSnowBallOneDown = Prefab<SkillOneSnowBallDown>("SkillOneSnowBallDown", "snowball");
		Prefab<onSnowBallNew>("onSnowBallNew", "snowball");
		camera.FirePoint = me.myFirePoint;
		camera.SnowWall = Prefab<onSnowWallTriger>("SnowWall", "Untagged");
		camera.SnowWall.GetComponent<Collider>().radius = 1.5f;
		var trigger = Script<onMyTeamTrigger>("PlayerTrigger");
		trigger.transform.parent = player.transform;
		trigger.gameObject.AddComponent<Collider>();
		trigger.myFatherObject = player;
		trigger.an1 = me.an1;
		trigger.SnowBallBom = bom;
		trigger.hp = new GameObject("PlayerTrigger.hp").AddComponent<Slider>();
		trigger.hp.value = me.myHP;

		var friend1 = Thrower<OnFriend1Controller>("Friend1", -4, -5).GetComponent<OnFriend1Controller>();
		friend1.myHP = 3;
		friend1.myTeam = 2;
		friend1.an1 = friend1.GetComponent<Animator>();
		friend1.myFirePoint = friend1.transform.Find("FirePoint").gameObject;
		friend1.mySelectPlane = friend1.transform.Find("SelectPlane").gameObject;
		friend1.mySnowBall = ball;
		friend1.myMoveSpeed = 1.5f;
		friend1.myThrowForceaddr = 1;
		friend1.myMaxThrowForce = 3;
		friend1.isAutoAttack = true;
		var trigger1 = Script<OnFriendTriger>("Friend1Trigger");
		trigger1.transform.parent = friend1.transform;
		trigger1.gameObject.AddComponent<Collider>();
		trigger1.gameObject.AddComponent<FriendDontShootMe>();
		trigger1.myFatherObject = friend1.gameObject;
		trigger1.an1 = friend1.an1;
		trigger1.SnowBallBom = bom;

		var friend2 = Thrower<OnFriend1Controller2>("Friend2", 4, -5).GetComponent<OnFriend1Controller2>();
		friend2.myHP = 3;
		friend2.myTeam = 3;
		friend2.an1 = friend2.GetComponent<Animator>();
		friend2.myFirePoint = friend2.transform.Find("FirePoint").gameObject;
		friend2.mySelectPlane = friend2.transform.Find("SelectPlane").gameObject;
		friend2.mySnowBall = ball;
		friend2.myThrowForceaddr = 1;
		friend2.myMaxThrowForce = 3;
		friend2.isAutoAttack = true;
		var trigger2 = Script<OnFriendTriger1>("Friend2Trigger");
		trigger2.transform.parent = friend2.transform;
		trigger2.gameObject.AddComponent<Collider>();
		trigger2.gameObject.AddComponent<FriendDontShootMe>();
		trigger2.myFatherObject = friend2.gameObject;
		trigger2.an1 = friend2.an1;
		trigger2.SnowBallBom = bom;

		// The teammates carry a controller as the player does, for onSnowBall to read; it does not run.
		var m2 = Thrower<M2>("M2", -9, -9).GetComponent<M2>();
		m2.myHP = 3;
		m2.myFirePoint = m2.transform.Find("FirePoint").gameObject;
		m2.mySelectPlane = m2.transform.Find("SelectPlane").gameObject;
		m2.mySnowBall = ball;
		m2.myThrowForceaddr = 1;
		m2.myMaxThrowForce = 3;
		m2.isAutoAttack = true;
		m2.gameObject.AddComponent<onMyController>().enabled = false;
		var m3 = Thrower<M3>("M3", 9, -9).GetComponent<M3>();
		m3.myHP = 3;
		m3.myFirePoint = m3.transform.Find("FirePoint").gameObject;
		m3.mySelectPlane = m3.transform.Find("SelectPlane").gameObject;
		m3.mySnowBall = ball;
		m3.myMoveSpeed = 1.5f;
		m3.myThrowForceaddr = 1;
		m3.myMaxThrowForce = 3;
		m3.isAutoAttack = true;
		m3.gameObject.AddComponent<onMyController>().enabled = false;
		camera.myTeam = new[] { null, player, m2.gameObject, m3.gameObject };
		camera.myTeamMod = 1;

		// The enemies face the player's side and throw toward it.
		var enemyBall = Prefab<onSnowBall_deezan>("SnowBall_D", "snowball_D");
		var bomBig = Prefab<SnowBallBom>("SnowBallBomBig", "Untagged");
		var enemy1 = Enemy<onDeeZan>("Enemy1", 0, 5).GetComponent<onDeeZan>();
		enemy1.an1 = enemy1.GetComponent<Animator>();
		enemy1.Auds = enemy1.GetComponent<AudioSource>();
		enemy1.myFirePoint = enemy1.transform.Find("FirePoint").gameObject;
		enemy1.mySnowBall = enemyBall;
		enemy1.mySnowBallBom = bom;
		enemy1.mySnowBallBomBig = bomBig;
		enemy1.myThrowForceaddr = 1;
		enemy1.myMaxThrowForce = 2;
		var enemy2 = Enemy<onDeeZan2>("Enemy2", -7, 9).GetComponent<onDeeZan2>();
		enemy2.an1 = enemy2.GetComponent<Animator>();
		enemy2.Auds = enemy2.GetComponent<AudioSource>();
		enemy2.myFirePoint = enemy2.transform.Find("FirePoint").gameObject;
		enemy2.mySnowBall = enemyBall;
		enemy2.mySnowBallBom = bom;
		enemy2.mySnowBallBomBig = bomBig;
		enemy2.myThrowForceaddr = 1;
		enemy2.myMaxThrowForce = 2;
		var enemy3 = Enemy<onDeeZan3>("Enemy3", 7, 9).GetComponent<onDeeZan3>();
		enemy3.an1 = enemy3.GetComponent<Animator>();
		enemy3.Auds = enemy3.GetComponent<AudioSource>();
		enemy3.myFirePoint = enemy3.transform.Find("FirePoint").gameObject;
		enemy3.mySnowBall = enemyBall;
		enemy3.mySnowBallBom = bom;
		enemy3.mySnowBallBomBig = bomBig;
		enemy3.myThrowForceaddr = 1;
		enemy3.myMaxThrowForce = 2;

		Script<FirstPlayManager>();
		var bar = Script<HpUiBar>();
		bar.slider = trigger.hp;
		bar.target = player;
		var label = Script<onUGUI_Texturefollow>();
		label.gameObject.AddComponent<Text>().text = "Enemy1";
		label.target = enemy1.gameObject;
		label.Offset = new Vector3(0, 40, 0);
		label.a = (RectTransform)label.transform;
		var battleMusic = Script<MusicController0>();
		battleMusic.audioSource = battleMusic.gameObject.AddComponent<AudioSource>();
	}

	static T Script<T>(string name = null) where T : MonoBehaviour, new() => new GameObject(name ?? typeof(T).Name).AddComponent<T>();

	static GameObject Child(GameObject parent, string name, float x, float z)
	{
		var child = new GameObject(name);
		child.transform.parent = parent.transform;
		child.transform.position = parent.transform.position + new Vector3(x, 0, z);
		return child;
	}

	// A character: its script, an animator, a select plane under it and a fire point in front.
	static GameObject Thrower<T>(string name, float x, float z) where T : MonoBehaviour, new()
	{
		var o = Script<T>(name).gameObject;
		o.transform.position = new Vector3(x, 0.5f, z);
		o.AddComponent<Animator>();
		Child(o, "SelectPlane", 0, 0).AddComponent<MeshRenderer>();
		Child(o, "FirePoint", 0, 1.2f);
		return o;
	}

	static GameObject Enemy<T>(string name, float x, float z) where T : MonoBehaviour, new()
	{
		var o = Script<T>(name).gameObject;
		o.tag = "deezan";
		o.transform.position = new Vector3(x, 0.5f, z);
		o.AddComponent<Animator>();
		o.AddComponent<AudioSource>();
		o.AddComponent<SphereCollider>();
		Child(o, "FirePoint", 0, -1.2f);
		return o;
	}

	// A prefab stays out of the running scene until Instantiate makes an active copy of it.
	static GameObject Prefab<T>(string name, string tag) where T : MonoBehaviour, new()
	{
		var o = Script<T>(name).gameObject;
		o.tag = tag;
		o.AddComponent<Rigidbody>();
		o.AddComponent<Collider>();
		o.SetActive(false);
		return o;
	}

	static void Place(string name, float x, float y) => GameObject.Find(name).transform.position = new Vector3(x, y, 0);

	// Each public engine-object field that the scene left unset gets an object of its own,
	// named OWNER.FIELD and carrying the field's component.
	static void Fill(GameObject owner)
	{
		foreach (var script in owner.GetComponents<MonoBehaviour>().Where(s => s.enabled && s.GetType().Assembly == typeof(Shop).Assembly))
		{
			foreach (var field in script.GetType().GetFields().Where(f => typeof(Object).IsAssignableFrom(f.FieldType) && (Object)f.GetValue(script) == null))
			{
				var name = owner.name + "." + field.Name;
				if (field.FieldType == typeof(AudioClip))
				{
					field.SetValue(script, new AudioClip { name = name });
					continue;
				}
				var o = Engine.Objects.FirstOrDefault(x => x.name == name) ?? new GameObject(name);
				o.SetActive(!hidden.Contains(name));
				field.SetValue(script, field.FieldType == typeof(GameObject) ? o : o.GetComponents<Component>().FirstOrDefault(field.FieldType.IsInstanceOfType)
					?? typeof(GameObject).GetMethod("AddComponent").MakeGenericMethod(field.FieldType).Invoke(o, null));
			}
		}
	}
}
