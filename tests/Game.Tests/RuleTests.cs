/*
 * Checks the limits the job tests pass over: skills need enough load and stock, throw force stops
 * at 30 and the ball spends it, a selected friend turns green and throws on release, and teammates
 * at no HP are removed.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static Play;

// Rules and branches that the jobs rest on, beyond the paths the job tests take.
public class RuleTests
{
	[Fact]
	public void SkillsWaitForTheirLoadAndStock()
	{
		Battle();
		PlayerPrefs.SetInt("技能1散射購買量", 1);
		PlayerPrefs.SetInt("技能2強力購買量", 1);
		onMyController.Maxload = 4;
		// Neither skill fires at these loads: no skill clones appear, and the load and both stocks
		// stay as set.
		Do("press Player OnSkillOne");
		onMyController.Maxload = 2;
		Do("press Player OnSkillTwo", "wait 0.04");
		Assert.Equal(2, onMyController.Maxload);
		Assert.DoesNotContain(Engine.Objects, o => o.name.StartsWith("Skill") && o.name.EndsWith("(Clone)"));
		Assert.Equal(1, PlayerPrefs.GetInt("技能1散射購買量") * PlayerPrefs.GetInt("技能2強力購買量"));
		Assert.False(Obj("Player.Skill2button").activeSelf);
		Assert.True(Obj("Player.Skill2buttonNoSnowBall").activeSelf);
		onMyController.Maxload = 3;
		Frames(1);
		Assert.True(Obj("Player.Skill2button").activeSelf);
		PlayerPrefs.SetInt("技能2強力購買量", 0);
		// At load 3 with no stock, skill two prints a message and spends nothing.
		Assert.Contains("技能2強力沒有存貨", Said("press Player OnSkillTwo"));
		Assert.Equal(3, onMyController.Maxload);
	}

	[Fact]
	public void ThrowForceIsCappedAndSpentByTheBall()
	{
		Battle();
		var camera = Get<onCameraForMoveObject>("MainCamera");
		Do("press MainCamera myAddThrowForce", "press MainCamera myAddThrowForce", "press MainCamera myAddThrowForce", "press MainCamera myAddThrowForce");
		Assert.Equal(30, camera.myThrowForce);
		Do("press Player OnButtonClick1", "wait 0.04");
		Assert.Equal(0, camera.myThrowForce);
		Assert.Equal(30, Obj("onSnowBall(Clone)").GetComponent<Rigidbody>().velocity.z);
	}

	[Fact]
	public void ASelectedFriendTurnsGreenAndThrowsWhenTheFingerLifts()
	{
		Battle();
		var friend = Get<OnFriend1Controller>("Friend1");
		Get<onCameraForMoveObject>("MainCamera").myTeamMod = 2;
		Do("touch 100 700", "wait 0.04");
		Assert.Equal(Color.green, friend.mySelectPlane.GetComponent<MeshRenderer>().material.color);
		Do("release", "wait 0.04");
		// The new ball starts exactly at the fire point and is one unit further along z after the
		// next 0.04 s.
		var ball = Engine.Objects.Single(o => o.name == "onSnowBallNew(Clone)" && o.transform.position.Equals(friend.myFirePoint.transform.position));
		Do("wait 0.04");
		Assert.Equal(friend.myFirePoint.transform.position.z + 1, ball.transform.position.z, 3);
	}

	[Fact]
	public void TeammatesGoAtNoHP()
	{
		Battle();
		Get<M2>("M2").myHP = Get<M3>("M3").myHP = 0;
		Frames(1);
		// Count includes inactive objects, so 0 means both were destroyed, not hidden.
		Assert.Equal(0, Count("M2") + Count("M3"));
	}
}
