using System;
using UnityEngine;
using Xunit;

public class MapTests : Play
{
	/// <summary>
	/// Finds both objects again on each call and measures between their world positions, so it
	/// throws if either name is not found: callers must check first for an object that may not
	/// exist yet.
	/// </summary>
	static float Distance(string a, string b)
	{
		return Vector3.Distance(Find(a).transform.position, Find(b).transform.position);
	}

	/// <summary>The line that show gives for the named object.</summary>
	static string Line(string name)
	{
		// Matches the name followed by a space after trimming indentation, so "Enemy1" does not
		// pick up a line for "Enemy10". The line comes back with its indentation kept, as the
		// AWPGun line shows, and is null when no line matches.
		return Array.Find(Run("show").Split('\n'), l => l.TrimStart().StartsWith(name + " "));
	}

	[Fact]
	public void AMapSceneBringsItsEnemiesInWithTheLevelsStats()
	{
		// With this saved value Enemy1 starts with 99 hit points. In
		// KillsScoreAndTheLastKillWinsTheLevel, which leaves it unset, the life bar implies 60.
		PlayerPrefs.SetInt("blockIDMap1", 10);
		EnterMap(1);
		Assert.Equal("CS", Host.sceneName);
		Assert.Equal(1, Enemy.enemyNumNow);
		Assert.Null(Find("Enemy2"));
		Assert.False(Level.theLevel.isEnemyAllAppear);
		// Only Enemy1 is in the scene at first. The wait lets the second enemy appear, and it is
		// counted as a zombie.
		Run("wait 3");
		Assert.Equal(1, Zombie.enemyNumNow);
		Assert.True(Level.theLevel.isEnemyAllAppear);
		Assert.Equal(99f, Get<EnemyDamageReceiver>("Enemy1").hitPoints);
		Assert.Equal(45f, Get<Enemy>("Enemy1").viewRange);
		Assert.Equal(0.2f, Get<EnemyShoot>("Enemy1").waitTime, 4);
		Assert.Equal(180f, Get<EnemyDamageReceiver>("Enemy2").hitPoints);
		Assert.True(Vector3.Distance(Find("Enemy1").transform.position, new Vector3(-10, 0, 40)) > 5);
	}

	[Fact]
	public void ASoldierTakesCoverChasesAndZigzagsAndAZombieComesUpClose()
	{
		EnterMap(1);
		bool nearCover = false, nearPlayer = false, left = false, right = false, zombieClose = false;
		float yaw = Find("Enemy1").transform.eulerAngles.y;
		for (int frame = 0; frame < 30 * 40; frame++)
		{
			Host.Step();
			float now = Find("Enemy1").transform.eulerAngles.y;
			// Wraps the change in yaw into [-180, 180) so that crossing 0 still reads as a small
			// turn. For example, going from 358 to 2 gives -356, then 184, then 4: a 4 degree left
			// turn.
			float turn = ((now - yaw) % 360 + 540) % 360 - 180;
			yaw = now;
			// A zigzag needs a turn of +4 degrees in one frame and a turn of -4 degrees in
			// another, each within 0.01.
			left |= Math.Abs(turn - 4) < 0.01f;
			right |= Math.Abs(turn + 4) < 0.01f;
			foreach (string cover in new[] { "Target1", "Target2", "Target5", "Target6" }) nearCover |= Distance("Enemy1", cover) <= 1.01f;
			nearPlayer |= Distance("Enemy1", "theTarget") < 9;
			// Enemy2 may not be in the scene yet, and Distance would throw on it.
			zombieClose |= Find("Enemy2") != null && Distance("Enemy2", "theTarget") < 2;
		}
		Assert.True(nearCover && nearPlayer && zombieClose);
		Assert.True(left && right);
	}

	[Fact]
	public void ASniperGoesToAHidePointThenToAShootPoint()
	{
		MyDefine.nowLevel = 1;
		Run("click BPlay", "wait 0.5", "click BMap3", "wait 0.1", "click BPlay");
		Assert.Equal("AWP_Map", Host.sceneName);
		bool hidden = false, atShootPoint = false;
		// The loop stops once a shoot point is reached. A shoot point only counts after a hide
		// point has been seen, so reaching one first does not pass.
		for (int frame = 0; frame < 30 * 40 && !atShootPoint; frame++)
		{
			Host.Step();
			hidden |= Distance("Enemy1", "Hide1") < 0.2f || Distance("Enemy1", "Hide2") < 0.2f;
			atShootPoint |= hidden && (Distance("Enemy1", "Shoot1") < 0.2f || Distance("Enemy1", "Shoot2") < 0.2f);
		}
		Assert.True(atShootPoint);
	}

	[Fact]
	public void EnemyShotsHitThePlayerByTheirChanceAndZombiesOnlyUpClose()
	{
		PlayerPrefs.SetInt("blockIDMap1", 10);
		EnterMap(1);
		// A 100 percent chance makes the first shot hit, and the muzzle flash shows at once.
		Run("send Enemy1 SetHitPercentage 100", "send Enemy1 ShootTrue");
		Assert.EndsWith("MuzzleFlash (mesh shown)", Line("MuzzleFlash"));
		Run("wait 0.3");
		Assert.Equal(1, Count("player takes 16 damage"));
		Assert.False(Get<MeshRenderer>("MuzzleFlash").enabled);
		// At a 0 percent chance no shot lands, and the far-off zombie's ShootTrue does nothing, so
		// the single report checked next is the first 16 damage hit.
		Run("send Enemy1 ShootFalse", "wait 0.3", "send Enemy1 SetHitPercentage 0", "send Enemy1 ShootTrue", "wait 0.3");
		Run("wait 3", "send Enemy2 ShootTrue");
		Assert.Single(Host.reports, r => r.StartsWith("player takes"));
		// Once moved up close, the zombie's same message deals 18 damage.
		Find("Enemy2").transform.position = new Vector3(0, 0, 1);
		Run("send Enemy2 ShootTrue");
		Assert.Equal(1, Count("player takes 18 damage"));
		// A zombie's shoot bool is held until its attack state plays.
		for (int frame = 0; frame < 30 * 40 && !Line("Enemy2").Contains("shoot"); frame++) Host.Step();
		Run("wait 0.1", "play Enemy2 attack");
		Assert.DoesNotContain("shoot", Line("Enemy2"));
	}

	[Fact]
	public void ShowFollowsASoldierThatInItsStandPhaseFiresOnlyFromAnIdleState()
	{
		EnterMap(1);
		Assert.Matches(@"^Enemy1 at \(-?\d+\.\d, \d+\.\d\) facing \d+ run volume 1$", Line("Enemy1"));
		// 0 to cover, 1 crouching there, 2 chasing, 3 standing: isReload is on while crouching and standing.
		int phase = 0;
		// The phase goes up each time the presence of isReload differs from what the current phase
		// expects. It goes from absent to present (crouching), then to absent (chasing), then to
		// present (standing), where the loop stops at phase 3.
		for (int frame = 0; frame < 30 * 60 && phase < 3; frame++)
		{
			Host.Step();
			if (Line("Enemy1").Contains("isReload") != (phase % 2 == 1)) phase++;
		}
		// The shoot bool of a shot in the chase is held until a shoot state plays.
		Run("wait 2.2");
		Assert.EndsWith("run [isCrouch isReload shoot] volume 1", Line("Enemy1"));
		Run("play Enemy1 stand_shoot");
		Assert.EndsWith("stand_shoot [isCrouch isReload] volume 1", Line("Enemy1"));
		Run("play Enemy1 stand_idle");
		Assert.EndsWith("stand_idle [isCrouch isReload shoot] volume 1", Line("Enemy1"));
	}

	[Fact]
	public void KillsScoreAndTheLastKillWinsTheLevel()
	{
		EnterMap(1);
		Run("hit Enemy1 30");
		// 1 - 30/60 = 0.5, so Enemy1 has 60 hit points here.
		Assert.Equal(1 - 30f / 60, Get<UISlider>("LifeBar").sliderValue, 4);
		// The extra hit after the kill adds no second reward: money and total stay at 150.
		Run("hit Enemy1 1500", "hit Enemy1 100");
		Assert.Equal("+150$", Get<UILabel>("l3").text);
		Assert.Equal(150, PlayerPrefs.GetInt("money", 0));
		Assert.Equal(150, PlayerPrefs.GetInt("total1", 0));
		Run("wait 2.5");
		Assert.Null(Find("l3"));
		Assert.Null(Find("LifeBar"));
		Assert.Equal("CS", Host.sceneName);
		// Enemy2 appears 3 seconds in. 1 - 50/66 puts it at 66 hit points, so the second hit of 50
		// kills it and ends the level.
		Run("wait 0.5", "hit Enemy2 50");
		Assert.Equal(1 - 50f / 66, Get<UISlider>("LifeBar").sliderValue, 4);
		Run("hit Enemy2 50");
		Assert.Equal("menu", Host.sceneName);
		// 150 from Enemy1 plus 100 from Enemy2 makes 250.
		Assert.Equal(250, PlayerPrefs.GetInt("total1", 0));
		Assert.Equal(2, PlayerPrefs.GetInt("blockIDMap1", 0));
		Run("wait 0.5");
		Assert.Equal(2, MyDefine.nowLevel);
		Assert.True(Child("2", "CheckSprite").enabled);
		Assert.NotNull(Find("RatePanel(Clone)"));
	}

	[Fact]
	public void TheLastLevelStaysTheLast()
	{
		PlayerPrefs.SetInt("blockIDMap2", 45);
		EnterMap(2);
		Run("hit Enemy1 200", "wait 3", "hit Enemy2 400");
		Assert.Equal("menu", Host.sceneName);
		// On the last level the saved value is left as it was, where in
		// KillsScoreAndTheLastKillWinsTheLevel the win rewrites it.
		Assert.Equal(45, PlayerPrefs.GetInt("blockIDMap2", 0));
	}

	[Fact]
	public void MapFourEndsInTheBuyPanelWhereAGunIsBoughtOnce()
	{
		PlayerPrefs.SetInt("money", 3900);
		EnterMap(4);
		Run("hit Enemy1 200");
		Assert.Equal("+100$", Get<UILabel>("l1").text);
		Run("wait 3", "hit Enemy2 200");
		Assert.True(MyDefine.isStoped);
		Assert.Equal(200, PlayerPrefs.GetInt("scoreMapThree", 0));
		Assert.NotNull(Find("BuyPanel(Clone)"));
		// 3900 plus 100 for each of the two kills makes 4100. Gun1 takes it down to 100, which is
		// too little for Gun2.
		Assert.Equal("4100", Get<UILabel>("money").text);
		Run("click Gun1");
		Assert.Equal("You get M16A2", Get<UILabel>("Notice").text);
		Assert.Equal("100", Get<UILabel>("money").text);
		Run("click Gun1");
		Assert.Equal("You already have the gun!", Get<UILabel>("Notice").text);
		Run("click Gun2");
		Assert.Equal("NO Enough money!", Get<UILabel>("Notice").text);
		Assert.Equal(1, PlayerPrefs.GetInt("gunType", 0));
		Run("wait 1.1");
		Assert.False(Get<UILabel>("Notice").enabled);
	}

	[Fact]
	public void TheScopeZoomsAndDropsWhileFiring()
	{
		EnterMap(3);
		// Run returns the host's reply text. Without a gun set, aiming is refused.
		Assert.Equal("BAim is off", Run("click BAim"));
		Run("send BAim SetGun AWP", "click BAim");
		Camera camera = Get<Camera>("MainCamera");
		RightControl control = Get<RightControl>("Player");
		Assert.Null(Find("BFire"));
		Assert.True(control.isAiming);
		Assert.True(Get<UISprite>("NearSprite").enabled);
		Assert.Equal(new[] { "MainCamera field of view 40", "Player sensitivity 0.4", "    AWPGun (mesh hidden)" }, new[] { Line("MainCamera"), Line("Player"), Line("AWPGun") });
		Run("slide NearToFar 0.65");
		Assert.Equal(30, PlayerWeapons.fieldOfView);
		Assert.Equal(0.26f, control.sensitivity, 4);
		// While firing, the zoom slider is gone and the view jumps to 60. FireEnd brings back the
		// zoom of 30 that the slider set.
		Run("send AWP FireStart");
		Assert.Null(Find("NearToFar"));
		Assert.Equal(60f, camera.fieldOfView);
		Run("send AWP FireEnd");
		Assert.Equal(30f, camera.fieldOfView);
		Run("click BAim");
		Assert.Equal(60f, camera.fieldOfView);
		Assert.Equal(0.5f, control.sensitivity);
		Assert.NotNull(Find("BFire"));
		Assert.True(Get<SkinnedMeshRenderer>("AWPGun").enabled);
	}

	[Fact]
	public void OwnedGunsAreOutAndEffectsGoOnTheirTimers()
	{
		PlayerPrefs.SetInt("gunType", 5);
		EnterMap(1);
		Assert.Equal(new[] { true, false, true, false }, Array.ConvertAll(new[] { "M16A2", "W066", "M870", "Barrett" }, g => Find("Player").transform.FindChild(g).gameObject.activeSelf));
		Run("send HeadShoot OneShow", "wait 1");
		Assert.True(Get<UISprite>("HeadShoot").enabled);
		Run("wait 0.6");
		Assert.False(Get<UISprite>("HeadShoot").enabled);
		// The wall hole is gone 4.1 seconds after it is made. The bullet, which has travelled 40
		// units along z in its first second, outlasts it and is gone within 6.1 seconds.
		new GameObject("hole").AddComponent<WallHole>();
		GameObject bullet = new GameObject("bullet");
		bullet.AddComponent<Rigidbody>();
		bullet.AddComponent<Bullet>();
		Run("wait 1");
		Assert.Equal(40f, bullet.transform.position.z, 0);
		Run("wait 3.1");
		Assert.Null(Find("hole"));
		Assert.NotNull(Find("bullet"));
		Run("wait 1");
		Assert.Null(Find("bullet"));
	}
}
