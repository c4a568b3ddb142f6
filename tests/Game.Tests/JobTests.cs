/*
 * Plays the game's jobs end to end through Play. Start or Battle opens a scene with PlayerPrefs
 * emptied and runs one frame, Do feeds command lines such as press, touch, release, set and wait,
 * and Frames steps the engine by whole frames. The asserts then read object flags, component
 * fields, PlayerPrefs and static fields of the game's scripts. Obj, Get and Count search every
 * object by name, inactive ones included, so hidden panels can be checked and templates cloned.
 * Some tests write statics such as onMyController.Maxload directly, to reach a state without
 * playing up to it, and Scenes.Load without Start keeps PlayerPrefs, which shows what a reload
 * restores.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.UI;
using Xunit;
using static Play;

// One test a job, played as a player would.
public class JobTests
{
	/// <summary>
	/// The loading text reads 0% on the press and 25% two frames later, and after three more frames
	/// the level index is 1, so the switch ends within five frames of the press.
	/// </summary>
	[Fact]
	public void EnterTheBattle()
	{
		Start("Scene1");
		var music = GameObject.Find("Music");
		Do("press OnLoading StartClick");
		Assert.True(Obj("OnLoading.background").activeSelf);
		Assert.Equal("Loading Progress 0%", Get<GUIText>("OnLoading.text").text);
		Frames(2);
		Assert.Equal("Loading Progress 25%", Get<GUIText>("OnLoading.text").text);
		Frames(3);
		Assert.Equal(1, Application.loadedLevel);
		// A destroyed object converts to false in the stub, so this passes only if the music found
		// in Scene1 outlived the load.
		Assert.True(music);
		// The kept music's controller must now point at the slider under the new scene's Setting.
		Assert.Same(GameObject.Find("Setting").transform.Find("SoundYan/SliderforBackGround").GetComponent<Slider>(), music.GetComponent<MusicController>().SlierforBackGround);
	}

	/// <summary>
	/// A fresh start pauses time behind the tutorial panel; GameStart closes it, resumes time and
	/// saves the flag read below as 1, and GameHelpOpen pauses again and reopens the panel.
	/// </summary>
	[Fact]
	public void Tutorial()
	{
		Start("Scene2");
		Assert.Equal(0, Time.timeScale);
		Assert.True(Obj("FirstPlayManager.FirstYan").activeSelf);
		Do("press FirstPlayManager GameStart");
		Assert.False(Obj("FirstPlayManager.FirstYan").activeSelf);
		Assert.Equal(1, Time.timeScale);
		Assert.Equal(1, PlayerPrefs.GetInt("新手教學"));
		Do("press FirstPlayManager GameHelpOpen");
		Assert.Equal(0, Time.timeScale);
		Assert.True(Obj("FirstPlayManager.FirstYan").activeSelf);
		// Reloading keeps PlayerPrefs, so the saved flag should leave the panel shut and time
		// running once the scene has had two frames.
		Scenes.Load("Scene2");
		Frames(2);
		Assert.False(Obj("FirstPlayManager.FirstYan").activeSelf);
		Assert.Equal(1, Time.timeScale);
	}

	/// <summary>
	/// With nothing saved, the scene is expected to hold 3 in these keys and to show the monster-2
	/// value in its Cry2 label.
	/// </summary>
	[Fact]
	public void Difficulty()
	{
		Start("Scene2");
		Assert.Equal(3, PlayerPrefs.GetInt("怪物3血量增福"));
		Assert.Equal(3, PlayerPrefs.GetInt("怪物2速度增福"));
		Assert.Equal("怪物2本關血量與速度3", Get<Text>("onDeezanHealthMn.Cry2").text);
		// Saved values of 5 and 6 for monster 1 must reach Enemy1's myHP, the static MonsterSpeed1
		// and the Cry1 label after a reload that keeps them.
		PlayerPrefs.SetInt("怪物1血量增福", 5);
		PlayerPrefs.SetInt("怪物1速度增福", 6);
		Scenes.Load("Scene2");
		Frames(1);
		Assert.Equal(5, Get<onDeeZan>("Enemy1").myHP);
		Assert.Equal(6, onDeezanHealthMn.MonsterSpeed1);
		Assert.Equal("怪物1本關血量與速度5", Get<Text>("onDeezanHealthMn.Cry1").text);
	}

	/// <summary>
	/// Setting Maxload straight to 0 and giving it one frame lets the display catch up: the counter
	/// shows x0 and the fire and skill buttons give way to their no-ball versions.
	/// </summary>
	[Fact]
	public void Reload()
	{
		Battle();
		onMyController.Maxload = 0;
		Frames(1);
		Assert.Equal("x0", Get<Animator>("Player.SnowBallMathAn").state);
		Assert.True(Obj("Player.FirebuttonCant").activeSelf && Obj("Player.TextNoSnowBall").activeSelf && Obj("Player.SkillbuttonNoSnowBall").activeSelf);
		Assert.False(Obj("Player.Firebutton").activeSelf);
		// A touch and release at screen point (900, 180), then a 0.04 s wait, raises the load by
		// one: 0 becomes 1 and the counter shows x1.
		Do("touch 900 180", "release", "wait 0.04");
		Assert.Equal(1, onMyController.Maxload);
		Assert.Equal("x1", Get<Animator>("Player.SnowBallMathAn").state);
		Assert.True(Obj("Player.Firebutton").activeSelf);
		Assert.False(Obj("Player.TextNoSnowBall").activeSelf);
		// At 5 the same gesture adds nothing, so 5 is the top of the load, and the first skill
		// button shows.
		onMyController.Maxload = 5;
		Do("touch 900 180", "release", "wait 0.04");
		Assert.Equal(5, onMyController.Maxload);
		Assert.True(Obj("Player.Skillbutton1").activeSelf);
	}

	[Fact]
	public void Throw()
	{
		Battle();
		var enemy = Get<onDeeZan>("Enemy1");
		Do("press MainCamera myAddThrowForce", "press Player OnButtonClick1");
		Assert.Equal(4, onMyController.Maxload);
		// Waits at most 40 frames for Enemy1's myHP to leave 3, so a miss fails the asserts
		// instead of looping forever; the hit must take exactly one point, leave one SnowBallBom
		// clone and no thrown ball.
		for (int i = 0; i < 40 && enemy.myHP == 3; i++)
		{
			Frames(1);
		}
		Assert.Equal(2, enemy.myHP);
		Assert.Equal(1, Count("SnowBallBom(Clone)"));
		Assert.Equal("Deezan beHurt", enemy.an1.state);
		Assert.Equal(0, Count("onSnowBall(Clone)"));
	}

	[Fact]
	public void ScatterSkill()
	{
		Battle();
		PlayerPrefs.SetInt("技能1散射購買量", 2);
		Do("press Player OnSkillOne", "wait 0.04");
		// The activeSelf filter drops inactive objects sharing the name prefix, so only the balls
		// in flight are counted.
		var balls = Engine.Objects.Where(o => o.name.StartsWith("SkillOneSnowBall") && o.activeSelf).ToList();
		// Five balls spread over x velocities of −15, −8, 0, 8 and 15; sorting makes the check
		// independent of the order they were made in.
		Assert.Equal(new float[] { -15, -8, 0, 8, 15 }, balls.Select(b => b.GetComponent<Rigidbody>().velocity.x).OrderBy(x => x));
		Assert.Equal(1, PlayerPrefs.GetInt("技能1散射購買量"));
		Assert.Equal(0, onMyController.Maxload);
		// With no stock left, a load of 5 is not spent and the skill shows its lock image.
		PlayerPrefs.SetInt("技能1散射購買量", 0);
		onMyController.Maxload = 5;
		Do("press Player OnSkillOne", "wait 0.04");
		Assert.Equal(5, onMyController.Maxload);
		Assert.True(Obj("Player.ImageSkillLockForSkill1").activeSelf);
	}

	[Fact]
	public void PowerSkill()
	{
		Battle();
		var enemy1 = Get<onDeeZan>("Enemy1");
		var enemy2 = Get<onDeeZan2>("Enemy2");
		enemy1.transform.position = new Vector3(-3, 0.5f, 3.2f);
		enemy2.transform.position = new Vector3(-4.5f, 0.5f, 7.2f);
		PlayerPrefs.SetInt("技能2強力購買量", 3);
		onMyController.Maxload = 3;
		// One power shot is expected to hit both enemies and the enemy ball spawned just after it,
		// all within ten frames.
		Do("press Player OnSkillTwo");
		var enemyBall = Spawn("onSnowBall_deezan", -1.5f, 2.2f);
		Frames(10);
		// The shot costs 3: here 3 goes to 0, and below 4 goes to 1 and 5 goes to 2, while each of
		// the three presses takes one from the stock of 3.
		Assert.Equal(0, onMyController.Maxload);
		// Enemy1 ends at 1, whereas a plain ball in Throw takes it only from 3 to 2.
		Assert.Equal(1, enemy1.myHP);
		Assert.Equal(1, enemy2.myHP);
		Assert.Equal(0, Count("Skill2SnowBall(Clone)"));
		// A destroyed object converts to false, so the enemy ball must have been removed.
		Assert.False(enemyBall);
		onMyController.Maxload = 4;
		Do("press Player OnSkillTwo");
		Assert.Equal(1, onMyController.Maxload);
		onMyController.Maxload = 5;
		Do("press Player OnSkillTwo");
		Assert.Equal(2, onMyController.Maxload);
		Assert.Equal(0, PlayerPrefs.GetInt("技能2強力購買量"));
	}

	[Fact]
	public void SnowWall()
	{
		Battle();
		// Enemy1's auto attack is turned off so that only the balls spawned here strike; the one
		// bought wall is built at z −2.8 and uses up the stock.
		Get<onDeeZan>("Enemy1").isAutoAttack = false;
		PlayerPrefs.SetInt("技能3冰牆購買量", 1);
		Do("press MainCamera CreatButton", "wait 0.04");
		var wall = Obj("onSnowWallTriger(Clone)");
		Assert.Equal(-2.8f, wall.transform.position.z, 3);
		Assert.Equal(0, PlayerPrefs.GetInt("技能3冰牆購買量"));
		for (int i = 0; i < 2; i++)
		{
			// Two single balls at the origin, five frames apart, wear the wall down without
			// reaching the player.
			Spawn("onSnowBall_deezan", 0, 0);
			Frames(5);
		}
		// Its last hit point takes two balls in one step.
		Spawn("onSnowBall_deezan", 0, 0);
		Spawn("onSnowBall_deezan", 0, 0);
		Frames(5);
		// The player keeps a myHP of 5, where one hit in PlayerHitAndLoss leaves 4, so no ball got
		// past before the wall was destroyed.
		Assert.Equal(5, Get<onMyController>("Player").myHP);
		Assert.False(wall);
		// With the stock at 0 a second press builds nothing and shows the lock image.
		Do("press MainCamera CreatButton", "wait 0.1");
		Assert.Equal(0, Count("onSnowWallTriger(Clone)"));
		Assert.True(Obj("MainCamera.ImageSkillLockForSkill3").activeSelf);
	}

	[Fact]
	public void EnemyAI()
	{
		Battle();
		Frames(65);
		var ball = Engine.Objects.First(o => o.name == "onSnowBall_deezan(Clone)");
		// After 65 frames an enemy ball is expected in flight toward negative z at speed 30.
		Assert.Equal(-30, ball.GetComponent<Rigidbody>().velocity.z);
		var enemy = Get<onDeeZan2>("Enemy2");
		// A forced move toward a point 10 units to the left shows a step of exactly one unit on x
		// per frame.
		enemy.isMoveTime = true;
		enemy.myMoveTargetPoint = enemy.transform.position + new Vector3(-10, 0, 0);
		var x = enemy.transform.position.x;
		Frames(1);
		Assert.Equal(x - 1, enemy.transform.position.x, 3);
		// At myHP 0 the next frame turns off the collider and fires the Die trigger; 1.9 s later
		// the object is inactive and the static death count is 1.
		enemy.myHP = 0;
		Frames(1);
		Assert.False(enemy.GetComponent<SphereCollider>().enabled);
		Assert.Equal("Deezan Die", enemy.an1.trigger);
		Do("wait 1.9");
		Assert.False(enemy.gameObject.activeSelf);
		Assert.Equal(1, onDeeZan2.Monster2Die);
	}

	[Fact]
	public void PlayerHitAndLoss()
	{
		Battle();
		var player = Get<onMyController>("Player");
		// A ball spawned at (0, −4) must hit within three frames: myHP and the hp slider go to 4,
		// the hurt animation plays and the hit clip sounds on PlayerTrigger's audio source.
		Spawn("onSnowBall_deezan", 0, -4);
		Frames(3);
		Assert.Equal(4, player.myHP);
		Assert.Equal(4, Get<Slider>("PlayerTrigger.hp").value);
		Assert.Equal("PlayerbeHurt", player.an1.state);
		Assert.Equal("PlayerTrigger.PlayerBehitAudioClip", Get<AudioSource>("PlayerTrigger.aud").played.name);
		// Moved to z 3, the player is put back to z 0 within one frame.
		player.transform.position = new Vector3(0, 0.5f, 3);
		Frames(1);
		Assert.Equal(0, player.transform.position.z);
		// Two balls take its last hit point in one step.
		player.myHP = 1;
		Spawn("onSnowBall_deezan", 0, 1);
		Spawn("onSnowBall_deezan", 0, 1);
		Frames(3);
		Assert.True(onMyController.PlayerIsDie);
		Assert.False(Obj("PlayerTrigger").activeSelf);
		var aud = Get<AudioSource>("Player.aud");
		Assert.Equal("Player.PlayerDieAudioClip", aud.played.name);
		// Clearing played and running another frame checks that the death clip is not started
		// again every frame.
		aud.played = null;
		Frames(1);
		Assert.Null(aud.played);
		Assert.Equal("Deezan Win", Get<onDeeZan3>("Enemy3").an1.trigger);
		// After 1.5 s the player is inactive, while GameOver, a child found by name, has
		// activeSelf true even though its parent is off.
		Do("wait 1.5");
		Assert.False(player.gameObject.activeSelf);
		Assert.True(Obj("Player.GameOver").activeSelf);
	}

	[Fact]
	public void Friends()
	{
		Battle();
		var friend1 = Get<OnFriend1Controller>("Friend1");
		var friend2 = Get<OnFriend1Controller2>("Friend2");
		// With no throw force Friend1 throws at once; the ball it threw must then move by (−1, 0,
		// 3) over the next three frames.
		friend1.myMaxThrowForce = 0;
		Frames(1);
		Assert.Equal("Friend1 Fight", friend1.an1.state);
		var thrown = Obj("onSnowBallNew(Clone)").transform;
		var from = thrown.position;
		friend1.myMaxThrowForce = 100;
		friend1.isMoveTime = false;
		// Within three frames the spawned player ball is gone and each friend is at myHP 2 in its
		// hurt state.
		Spawn("onSnowBall", -4, -5);
		Spawn("onSnowBall_deezan", -4, -3);
		Spawn("onSnowBall_deezan", 4, -3);
		Frames(3);
		Assert.True(Vector3.Distance(from + new Vector3(-1, 0, 3), thrown.position) < 0.01f);
		Assert.Equal(0, Count("onSnowBall(Clone)"));
		Assert.Equal(2, friend1.myHP);
		Assert.Equal("Friend1 beHurt", friend1.an1.state);
		Assert.Equal(2, friend2.myHP);
		Assert.Equal("FriendGigi beHurt", friend2.an1.state);
		// At myHP 0 both friends play Die, Friend1Trigger turns off, and after 1.9 s both friends
		// are inactive.
		friend1.myHP = friend2.myHP = 0;
		Frames(1);
		Assert.Equal("Friend1 Die", friend1.an1.trigger);
		Assert.Equal("FriendGigi Die", friend2.an1.trigger);
		Assert.False(Obj("Friend1Trigger").activeSelf);
		Do("wait 1.9");
		Assert.False(friend1.gameObject.activeSelf || friend2.gameObject.activeSelf);
	}

	[Fact]
	public void Teammates()
	{
		Battle();
		var camera = Get<onCameraForMoveObject>("MainCamera");
		var m2 = Get<M2>("M2");
		var m3 = Get<M3>("M3");
		m2.myMaxThrowForce = 0;
		// A forced move 20 units along z shows M3 stepping one unit a frame.
		m3.isMoveTime = true;
		m3.myMoveTargetPoint = m3.transform.position + new Vector3(0, 0, 20);
		var z = m3.transform.position.z;
		Frames(1);
		Assert.Equal(z + 1, m3.transform.position.z, 3);
		Assert.Equal(1, BallsAt(m2));
		m2.myMaxThrowForce = 100;
		m2.isMoveTime = false;
		// In mode 2 a touch at (100, 700) goes to M2: touching stops M2's auto attack while M3's
		// stays on, and releasing throws one more ball from M2's FirePoint; mode 3 does the same
		// for M3.
		camera.myTeamMod = 2;
		Do("touch 100 700", "wait 0.04");
		Assert.False(m2.isAutoAttack);
		Assert.True(m3.isAutoAttack);
		Do("release", "wait 0.04");
		Assert.Equal(2, BallsAt(m2));
		Assert.Equal(0, BallsAt(m3));
		camera.myTeamMod = 3;
		Do("touch 100 700", "wait 0.04", "release", "wait 0.04");
		Assert.False(m3.isAutoAttack);
		Assert.Equal(1, BallsAt(m3));
		Assert.Equal(2, BallsAt(m2));
	}

	/// <summary>
	/// Counts onSnowBall clones within 0.1 units of the thrower's FirePoint child; the stub's
	/// Transform.Find looks only among direct children, inactive ones included, and a missing
	/// FirePoint gives null and so an exception here.
	/// </summary>
	static int BallsAt(Component thrower) => Engine.Objects.Count(o => o.name == "onSnowBall(Clone)"
		&& Vector3.Distance(o.transform.position, thrower.transform.Find("FirePoint").position) < 0.1f);

	[Fact]
	public void MoveATeammate()
	{
		Battle();
		Get<onCameraForMoveObject>("MainCamera").myTeamMod = 2;
		// In mode 2, a tap at (900, 180) followed by myTeamModControll must put M2 at x 7.472, z
		// −4.75.
		Do("touch 900 180", "release", "wait 0.04", "press MainCamera myTeamModControll");
		var p = GameObject.Find("M2").transform.position;
		Assert.Equal(7.472f, p.x, 3);
		Assert.Equal(-4.75f, p.z, 3);
	}

	[Fact]
	public void Win()
	{
		Battle();
		// With all three enemies at myHP 0, the win triggers fire within 2 s, but the Win panel
		// shows only between 2 and 4.5 s after.
		Get<onDeeZan>("Enemy1").myHP = Get<onDeeZan2>("Enemy2").myHP = Get<onDeeZan3>("Enemy3").myHP = 0;
		Do("wait 2");
		Assert.Equal("PlayerWin", Get<Animator>("Player").trigger);
		Assert.Equal("Friend1 Win", Get<Animator>("Friend1").trigger);
		Assert.Equal("FriendGigi Win", Get<Animator>("Friend2").trigger);
		Assert.False(Obj("Player.Win").activeSelf);
		Do("wait 2.5");
		Assert.True(Obj("Player.Win").activeSelf);
	}

	[Fact]
	public void NextLevelAndReplay()
	{
		Start("Scene2");
		// Next raises the difficulty one step, from the fresh 3 to 4, and Replay keeps it: both
		// enemies' myHP and the monster-2 and monster-3 speeds read 4.
		Do("press Setting Next", "wait 0.07");
		Assert.Equal(4, Get<onDeeZan3>("Enemy3").myHP);
		Assert.Equal(4, PlayerPrefs.GetInt("怪物2速度增福"));
		Do("press Setting Replay", "wait 0.07");
		Assert.Equal(4, Get<onDeeZan>("Enemy1").myHP);
		Assert.Equal(4, onDeezanHealthMn.MonsterSpeed3);
		// Back in Scene1 with saves kept, the label reads Level 2; OnReSetGranKa puts the keys
		// back to 3 and another saved flag to 0.
		Scenes.Load("Scene1");
		Frames(1);
		Assert.Equal("Level 2", Get<Text>("GrandKaGo.GrandKaLevel").text);
		Do("press GrandkaYanManager OnReSetGranKa");
		Assert.Equal(3, PlayerPrefs.GetInt("怪物1血量增福"));
		Assert.Equal(3, PlayerPrefs.GetInt("怪物3速度增福"));
		Assert.Equal(0, PlayerPrefs.GetInt("第一次遊玩"));
	}

	[Fact]
	public void SettingPanels()
	{
		Start("Scene1");
		var setting = Get<Setting>("Setting");
		// ShowSetting pauses; the sound and button panels each replace the settings panel, and
		// hiding them all resumes time.
		Do("press Setting ShowSetting");
		Assert.Equal(0, Time.timeScale);
		Do("press Setting SoundYanShowSetting");
		Assert.True(setting.SoundYan.activeSelf);
		Assert.False(setting.SettingYan.activeSelf);
		Do("press Setting SoundYanHideSetting", "press Setting ButtonYanShowSetting");
		Assert.False(setting.SoundYan.activeSelf);
		Assert.True(setting.ButtonYan.activeSelf);
		Do("press Setting ButtonYanHideSetting", "press Setting HideSetting");
		Assert.False(setting.ButtonYan.activeSelf || setting.SettingYan.activeSelf);
		Assert.Equal(1, Time.timeScale);
		Do("press Setting ButtonDegital");
		// Assert.Same requires the very ButtonMusic object to have been played.
		Assert.Same(setting.ButtonMusic, setting.AudioSource.played);
		// The link buttons are checked through the console text that Said captures, one OpenURL
		// line each.
		var said = Said("press Setting ButtonRalvaTorURL", "press Setting ButtonBossURL");
		Assert.Contains("OpenURL https://studio.example/", said);
		Assert.Contains("OpenURL http://maoudamashii.jokersounds.com/", said);
		Do("press Setting OnExit");
		Assert.True(Engine.HasQuit);
	}

	[Fact]
	public void SkillButtonLayout()
	{
		Start("Scene1");
		// The x of the three slots is read before anything moves.
		var slot = Enumerable.Range(1, 3).Select(i => Obj("Setting.SkillManagerInshin" + i).transform.position.x).ToArray();
		Do("press Setting ButtonYanShowSetting", "press Setting ButtonSettingChange2", "press Setting ButtonSettingChange3");
		Assert.Equal(Obj("Setting.SkillButton1").transform.position.x, Obj("Setting.SkillButton2Fack").transform.position.x);
		Assert.Equal(slot[1], Obj("Setting.SkillManager3").transform.position.x);
		// Hiding with only two skills chosen prints a message and leaves the panel open.
		Assert.Contains("還沒選好", Said("press Setting ButtonYanHideSetting"));
		Assert.True(Obj("Setting.ButtonYan").activeSelf);
		// Choosing skill 1 third closes the panel and saves the third slot's x for it, so the
		// order 2, 3, 1 fills slots 1, 2, 3.
		Do("press Setting ButtonSettingChange1", "press Setting ButtonYanHideSetting");
		Assert.False(Obj("Setting.ButtonYan").activeSelf);
		Assert.Equal(slot[2], PlayerPrefs.GetFloat("散射存檔位置.x"));
		// Reset puts SkillManager1 back in the first slot and SkillButton3Fack at x 740.
		Do("press Setting ButtonSettingRe");
		Assert.Equal(slot[0], Obj("Setting.SkillManager1").transform.position.x);
		Assert.Equal(740, Obj("Setting.SkillButton3Fack").transform.position.x);
		// After a reload the test expects the saved order 2, 3, 1 again, not the reset one.
		Scenes.Load("Scene1");
		Frames(1);
		Assert.Equal(slot[2], Obj("Setting.SkillManager1").transform.position.x);
		Assert.Equal(slot[0], Obj("Setting.SkillManager2").transform.position.x);
	}

	[Fact]
	public void MusicAndSoundVolume()
	{
		Start("Scene1");
		var music = Get<AudioSource>("Music");
		Assert.Equal(0.2f, music.volume);
		Assert.Equal(0.2f, Get<AudioSource>("DigitalController.audioSource").volume);
		// VolumeChanged takes the new value as its argument; once the slider is set and a frame
		// passes, the labels show the volume as a percent, 0.5 as 50% and 1 as 100%, and both
		// values are saved.
		Do("press Music VolumeChanged 0.5", "press DigitalController VolumeChanged 1", "set DigitalController.SliderbarforDegital 1", "wait 0.04");
		Assert.Equal(0.5f, music.volume);
		Assert.Equal("50%", GameObject.Find("Setting").transform.Find("SoundYan/Sound per").GetComponent<Text>().text);
		Assert.Equal(0.5f, PlayerPrefs.GetFloat("音樂音量"));
		Assert.Equal("100%", Get<Text>("DigitalController.DigitalText").text);
		Assert.Equal(1f, PlayerPrefs.GetFloat("音效音量"));
		Assert.True(Obj("DigitalController.ImageRightbar").activeSelf);
		Assert.False(Obj("RightBar").activeSelf);
		// A fresh start of Scene2 clears the saves, so its music controller is back at 0.2.
		Start("Scene2");
		Assert.Equal(0.2f, Get<AudioSource>("MusicController0").volume);
		Do("press MusicController0 VolumeChanged 1", "set MusicController0.SlierforBackGround 1", "wait 0.04");
		Assert.Equal("100%", Get<Text>("MusicController0.nerds").text);
		Assert.True(Obj("MusicController0.ImageRightbar").activeSelf);
	}

	[Fact]
	public void ShopPagesAndPurchases()
	{
		Start("Scene1");
		Do("press Shop ShopOpen");
		Assert.Equal(0, Time.timeScale);
		Assert.True(Obj("Shop.ShopSure").activeSelf);
		Do("press Shop ShopClose");
		Assert.Equal(1, Time.timeScale);
		Assert.False(Obj("Shop.ShopPage").activeSelf);
		// Opening from the settings shows its own confirm panel in place of ShopSure.
		Do("press Shop ShopOpenInSetting");
		Assert.True(Obj("Shop.ShopSureInSetting").activeSelf);
		Assert.False(Obj("Shop.ShopSure").activeSelf);
		Do("press Shop ShopOpenInWin");
		Assert.Equal(0, Time.timeScale);
		Do("press Shop ShopClose", "press Shop ShopOpenInLose");
		Assert.Equal(0, Time.timeScale);
		Get<Shop>("Shop").ChanDowMath = 3;
		// Changing 3 points gives 3 coins and sets the count that DateTimeTest's ChanDow raises
		// back to 0.
		Do("press Shop ChanDowChangeCash");
		Assert.Equal(3, PlayerPrefs.GetInt("硬幣數量"));
		Assert.Equal(0, PlayerPrefs.GetInt("簽到次數"));
		// The 3 coins cover one purchase of each skill, leaving CashMath at 0 and every stock at
		// 3; a fourth purchase only prints a message.
		Do("press Shop BuySkillone", "press Shop BuySkilltwo", "press Shop BuySkillthree");
		Assert.Contains("沒錢啦", Said("press Shop BuySkillone"));
		Assert.Equal(0, Shop.CashMath);
		Assert.Equal(new[] { 3, 3, 3 }, new[] { "技能1散射購買量", "技能2強力購買量", "技能3冰牆購買量" }.Select(k => PlayerPrefs.GetInt(k)));
		Do("press Shop FillYanOpen");
		Assert.True(Obj("Shop.FillYan").activeSelf);
		Assert.False(Obj("Shop.ShopPage").activeSelf);
		Do("press Shop FillYanClose");
		Assert.True(Obj("Shop.ShopPage").activeSelf);
	}

	[Fact]
	public void Store()
	{
		Start("Scene1");
		// Each of the four buttons must print OnPurchaseFailed once and add no coins; splitting on
		// it gives one piece more than there are matches.
		var said = Said("press IAPManager IAP32", "press IAPManager IAP160", "press IAPManager IAP320", "press IAPManager IAP1600");
		Assert.Equal(4, said.Split("OnPurchaseFailed").Length - 1);
		Assert.Equal(0, Shop.CashMath);
		foreach (var id in new[] { "gold32", "gold160", "gold320", "gold1600", "gold1" })
		{
			IAPManager.Instance.ProcessPurchase(new PurchaseEventArgs(new Product(id)));
		}
		// gold32 gives 35, gold160 190, gold320 380 and gold1600 2000, 2605 in all; gold1 adds
		// nothing.
		Assert.Equal(35 + 190 + 380 + 2000, PlayerPrefs.GetInt("硬幣數量"));
	}

	[Fact]
	public void SerialCode()
	{
		Start("Scene1");
		// Code 12345 works once and gives 100 coins; the same code again and a wrong code each
		// show their own message, and CashMath stays at 100.
		Do("set ShihowManager.ShiHowText 12345", "press ShihowManager GoChange");
		Assert.True(Obj("ShihowManager.SuccessYan").activeSelf);
		Assert.Equal(100, PlayerPrefs.GetInt("硬幣數量"));
		Do("press ShihowManager GoChange");
		Assert.Equal("序號已經對兌換過了", Get<Text>("ShihowManager.NotSuccessText").text);
		Do("set ShihowManager.ShiHowText 54321", "press ShihowManager GoChange");
		Assert.True(Obj("ShihowManager.NotSuccessGame").activeSelf);
		Assert.Equal("序號輸入錯誤", Get<Text>("ShihowManager.NotSuccessText").text);
		Assert.Equal(100, Shop.CashMath);
	}

	[Fact]
	public void DailyCheckIn()
	{
		Start("Scene1");
		Assert.Equal("你第一次", Get<Text>("DateTimeTest.lastdoTime").text);
		// Two presses on the same day count once, and after a reload that keeps the saves a third
		// press still leaves the count at 1.
		Do("press DateTimeTest ChanDow", "press DateTimeTest ChanDow");
		Assert.Equal(1, PlayerPrefs.GetInt("簽到次數"));
		Assert.Equal("簽到次數:1", Get<Text>("DateTimeTest.ChanDow1").text);
		Assert.Equal("你今天已經簽到過了", Get<Text>("DateTimeTest.ChanDowOnce").text);
		Scenes.Load("Scene1");
		Frames(1);
		Do("press DateTimeTest ChanDow");
		Assert.Equal(1, PlayerPrefs.GetInt("簽到次數"));
		Assert.Equal("你今天已經簽到過了", Get<Text>("DateTimeTest.ChanDowOnce").text);
	}

	[Fact]
	public void TeamPageAndShopScreen()
	{
		Start("Scene1");
		// Opening the team page and the shop screen hides MainShopYan's SettingYan, and closing
		// them brings it back.
		Do("press TeamYan TeamyanOpen", "press MainShopYan ShopScreenOpen");
		Assert.True(Obj("TeamYan.TeamYan1").activeSelf && Obj("MainShopYan.ShopScreen").activeSelf);
		Assert.False(Obj("MainShopYan.SettingYan").activeSelf);
		Do("press TeamYan TeamyanClose", "press MainShopYan ShopScreenClose");
		Assert.False(Obj("TeamYan.TeamYan1").activeSelf || Obj("MainShopYan.ShopScreen").activeSelf);
		Assert.True(Obj("MainShopYan.SettingYan").activeSelf);
	}

	[Fact]
	public void ScreenAndLabels()
	{
		// The camera size follows the screen height seen at the start: 960 gives 13.333 and 720
		// gives 10, both 10 × height ÷ 720, and setting 720 after the start leaves 13.333.
		Screen.height = 960;
		Start("Scene2");
		Screen.height = 720;
		Assert.Equal(13.333f, Camera.main.orthographicSize, 3);
		Start("Scene2");
		Assert.Equal(10, Camera.main.orthographicSize);
		// At 720 pixels and size 10 the Camera stub draws 360 ÷ 10 = 36 pixels a world unit, so
		// the hp bar's x of 712 lies 2 × 36 right of 640, the label's x.
		GameObject.Find("Player").transform.position = new Vector3(2, 0.5f, -6);
		Frames(1);
		Assert.Equal(new[] { 712f, 174 }, new[] { Obj("PlayerTrigger.hp").transform.position.x, Obj("PlayerTrigger.hp").transform.position.y });
		var label = GameObject.Find("onUGUI_Texturefollow").transform;
		Assert.Equal(new[] { 640f, 580, 2 }, new[] { label.position.x, label.position.y, label.localScale.x });
		// Destroy acts at the end of a frame in the stub; two frames later the label that followed
		// Enemy1 is gone too.
		UnityEngine.Object.Destroy(GameObject.Find("Enemy1"));
		Frames(2);
		Assert.Equal(0, Count("onUGUI_Texturefollow"));
	}

	[Fact]
	public void Walls()
	{
		Battle();
		// A ball at x 19 must be removed within three frames.
		var ball = Spawn("onSnowBall_deezan", 19, 1.5f);
		Frames(3);
		Assert.False(ball);
		// A SnowBallBom clone lasts more than nine frames and is gone by the tenth.
		GameObject.Instantiate(Obj("SnowBallBom"), new Vector3(0, 0, 0), Quaternion.identity);
		Frames(9);
		Assert.Equal(1, Count("SnowBallBom(Clone)"));
		Frames(1);
		Assert.Equal(0, Count("SnowBallBom(Clone)"));
	}
}
