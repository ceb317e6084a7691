using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// Floor play, second half: monsters, traps, the floor's time, death and giving up.
public class FloorMonsterTests
{
	const string PlayerObj = "TowerMap/Players/Player/PlayerObj";
	const string Message = "Canvas/TowerMap/TextBox/textMessage";
	const string ReturnButton = "Canvas/ScreenBoard/AffiliatePanel/GotoReturnBtn/textGotoReturn";
	const string BonusButton = "Canvas/ScreenBoard/AffiliatePanel/GetBonusBtn/textGetBonus";
	const string FloorTimeText = "Canvas/TowerMap/TextBox/FloorTime/textFloorTime";

	/// <summary>
	/// The number is padded to two digits, so 5 gives Monster05, matching the paths the host builds
	/// for monsters 1 to 15.
	/// </summary>
	static string Monster(int m) => "TowerMap/Monsters/Monster" + m.ToString("00");
	static Vector3 MonsterAt(Play play, int m) => play.Get<GameObject[]>("MonsterPos")[m].transform.position;
	static Vector3 PlayerAt(Play play) => play.Get<GameObject>("PlayerPos").transform.position;
	static float Distance(Play play, int m) => Vector3.Distance(MonsterAt(play, m), PlayerAt(play));
	static bool Shown(Play play, string image) => play.Get<Image>(image).enabled;

	// The path of the floor's wall piece nearest to a place.
	static string WallNear(Vector3 p) => "TowerMap/CreateFloor/Mapchips/" + Player.Host.Existing("TowerMap/CreateFloor/Mapchips").transform
		.Cast<Transform>().Where(t => t.name.StartsWith("floorwall")).OrderBy(t => Vector3.Distance(t.position, p)).First().name;

	// Puts the player at a place on the floor (instead of walking there).
	static void PutPlayer(Play play, Vector3 at)
	{
		play.Get<GameObject>("PlayerPos").transform.position = at;
		play.Host.Game.FC_PlayerPositionSync();
	}

	// Test Data clears every floor; the floor select's node 7 is floor 5, whose slot 4 is a mage (magic, normal bullets).
	static void MageFloor(Play play)
	{
		play.Title();
		play.Run("button 87");
		play.FloorSelect();
		play.Run("button 57");
		play.Run("button 67");
		play.Run("button 12");
		// Buttons 57, 67 and 12 pick the selected floor and enter it. Play is then run until the
		// game reports state (2,1), and the floor and slot are checked before anything else relies
		// on them.
		play.Until(() => play.At(2, 1));
		Assert.Equal(5, play.Get<int>("NowFloor"));
		Assert.Equal("magic", play.Get<string[]>("MonsterType")[4]);
	}

	[Fact]
	public void MonsterWalksStopsAtAWallWakesWhenItSeesThePlayerWalksToHimAndHits()
	{
		using var play = new Play();
		play.Floor();
		var start = MonsterAt(play, 5);
		play.Run("frames 5");
		// Five frames are enough for monster 5 to leave its start on its own.
		Assert.NotEqual(start, MonsterAt(play, 5));

		var before = MonsterAt(play, 5);
		// Only the monster's MonsterPos carries MonsterCollision, so the wall touch is sent from
		// there. The monster keeps its place and switches to animation 1.
		play.Run("collide " + Monster(5) + "/MonsterPos " + WallNear(before));
		Assert.Equal(before, MonsterAt(play, 5));
		Assert.Equal(1, play.Get<int[]>("MonsterPlayngAnimation")[5]);

		PutPlayer(play, MonsterAt(play, 5) + new Vector3(0, 0, 300));
		// A frame with the player 300 units ahead is not enough to wake the monster, because sight
		// is only the EyeSight's collision with PlayerObj, sent next.
		play.Run("frames 1");
		Assert.Equal(0, TowerOfMevius.MonsEyeSightCollisionOn[5]);
		play.Run("collide " + Monster(5) + "/MonsterObj/Mons05/EyeSight " + PlayerObj);
		Assert.Equal(1, TowerOfMevius.MonsEyeSightCollisionOn[5]);

		float far = Distance(play, 5);
		int hp = play.Get<int>("PlayerHp");
		// The damage screen must appear within 200 frames. By then the monster has closed to under
		// 150 units.
		play.Until(() => Shown(play, "DamageScreen"), 200);
		Assert.True(Distance(play, 5) < 150 && Distance(play, 5) < far);
		// One hit costs attack minus both defences, but at least 1. For example, attack 10,
		// defence 6 and weapon defence 2 cost 2, while attack 5 gives −3 and so costs 1.
		int damage = play.Get<int[]>("MonsterAttack")[5] - play.Get<int>("PlayerDefense") - play.Get<int>("WeponDefense");
		Assert.Equal(hp - Math.Max(1, damage), play.Get<int>("PlayerHp"));
		Assert.Empty(play.Host.Errors);
	}

	[Fact]
	public void MageShootsAndEachKindOfBulletShowsItsDamageScreenAndTakesHp()
	{
		using var play = new Play();
		MageFloor(play);
		PutPlayer(play, MonsterAt(play, 4) + new Vector3(0, 0, 450));
		play.Run("collide " + Monster(4) + "/MonsterObj/Mons04/EyeSight " + PlayerObj);
		string Bullet(int k) => Monster(4) + "/MonsBullet04/bullet0" + k;
		GameObject Shot(int k) => Player.Host.Existing(Bullet(k));
		// A bullet counts as near only while the mage's launch flag is 1 and the bullet is within
		// 30 units of the player.
		bool Near(int k) => TowerOfMevius.MonsBulletLaunch[4] == 1 && Vector3.Distance(Shot(k).transform.position, PlayerAt(play)) < 30;

		// A bullet that meets a wall is gone and does no harm.
		play.Until(() => TowerOfMevius.MonsBulletLaunch[4] == 1, 100);
		// At a launch only bullet 1 is both drawn and collidable.
		Assert.True(Shot(1).renderer.enabled && Shot(1).collider.enabled);
		Assert.False(Shot(2).renderer.enabled || Shot(3).renderer.enabled || Shot(4).renderer.enabled);
		int hp = play.Get<int>("PlayerHp");
		// A wall touch hides the bullet and turns its collider off, and the player's HP is
		// unchanged.
		play.Run("collide " + Bullet(1) + " " + WallNear(Shot(1).transform.position));
		Assert.False(Shot(1).renderer.enabled || Shot(1).collider.enabled);
		Assert.Equal(hp, play.Get<int>("PlayerHp"));

		// A bullet that meets nothing flies for 60 frames from its launch.
		play.Until(() => TowerOfMevius.MonsBulletLaunch[4] == 1, 200);
		// The bullet is still drawn after 57 frames and gone one frame later, which pins the end
		// of its flight from both sides.
		play.Run("frames 57");
		Assert.True(Shot(1).renderer.enabled);
		play.Run("frames 1");
		Assert.False(Shot(1).renderer.enabled);

		// Floor 5's mage shoots normal bullets; it is given each kind in turn (as the freeze, fire and poison mages of later floors).
		int hpMax = play.Get<int>("PlayerHpMax");
		int hit = Math.Max(1, play.Get<int[]>("MonsterAttack")[4] - play.Get<int>("PlayerDefense") - play.Get<int>("WeponDefense"));
		var screens = new[] { "", "DamageScreen", "FreezeDamageScreen", "FireDamageScreen", "PoisonDamageScreen" };
		// Integer division applies, so a max HP of 250 gives 4 for fire (250/100*2) and 2 for
		// poison, while freeze burns nothing.
		var burn = new[] { 0, 0, 0, hpMax / 100 * 2, hpMax / 100 };
		for (int k = 1; k <= 4; k++)
		{
			// Before each kind, play runs until all three effect counters are negative and the
			// speed factor is back to 1, so the effects of earlier kinds cannot leak into this
			// one.
			play.Until(() => TowerOfMevius.FreezeDamageScreenOn < 0 && TowerOfMevius.FireDamageScreenOn < 0 && TowerOfMevius.PoisonDamageScreenOn < 0, 500);
			Assert.Equal(1f, play.Get<float>("PlayerSpeedDown"));
			// The mage's next shot uses kind k.
			play.Get<int[]>("MonsterBulletType")[4] = k;
			play.Until(() => Near(k) && Shot(k).renderer.enabled, 200);
			hp = play.Get<int>("PlayerHp");
			play.Run("collide " + Bullet(k) + " " + PlayerObj);
			Assert.True(Shown(play, "DamageScreen"), "kind " + k);
			Assert.Equal(hp - hit, play.Get<int>("PlayerHp"));
			Assert.False(Shot(k).renderer.enabled);
			// Kind 1 is the plain bullet, with no after-effect to check.
			if (k == 1) continue;
			hp = play.Get<int>("PlayerHp");
			// Within 40 frames the kind's own screen shows and burn[k] more HP is lost. Freeze
			// costs no HP and instead sets the speed factor to 0.7.
			play.Until(() => Shown(play, screens[k]), 40);
			Assert.Equal(hp - burn[k], play.Get<int>("PlayerHp"));
			if (k == 2) Assert.Equal(0.7f, play.Get<float>("PlayerSpeedDown"));
		}

		// Even a defence above the monster's attack loses 1 HP a hit.
		play.Set("PlayerDefense", 999);
		play.Get<int[]>("MonsterBulletType")[4] = 1;
		play.Until(() => Near(1) && Shot(1).renderer.enabled, 200);
		hp = play.Get<int>("PlayerHp");
		play.Run("collide " + Bullet(1) + " " + PlayerObj);
		Assert.Equal(hp - 1, play.Get<int>("PlayerHp"));
		Assert.Empty(play.Host.Errors);
	}

	[Fact]
	public void PlayerHitsTheNearestMonsterAndAKillGivesExpItsLineAndTheMonsterRisesAgainAfterItsTime()
	{
		using var play = new Play();
		play.Floor();
		PutPlayer(play, MonsterAt(play, 5) + new Vector3(0, 0, 100));
		var other = play.Get<GameObject[]>("MonsterPos")[4];
		// Monster 4 at 160 units is farther than monster 5 at 100, so the player's blow must go to
		// 5.
		other.transform.position = PlayerAt(play) + new Vector3(0, 0, 160);
		play.Host.Game.FC_MonsterPositionSync(4);
		var hpOf = play.Get<int[]>("MonsterHp");
		int full = hpOf[5], otherFull = hpOf[4];
		// Monster 1 waits dead for the overtime; nearer than the living, it draws no attack.
		Assert.Equal(0, hpOf[1]);
		play.Get<GameObject[]>("MonsterPos")[1].transform.position = PlayerAt(play) + new Vector3(0, 0, 50);
		play.Host.Game.FC_MonsterPositionSync(1);

		// An attack at or below the monster's defence does it no harm.
		var defence = play.Get<int[]>("MonsterDefense");
		int defence5 = defence[5];
		// For ten frames a defence of 999 holds the player's attack at or below it, and the HP
		// must stay full. The real value is then put back.
		defence[5] = 999;
		play.Run("frames 10");
		Assert.Equal(full, hpOf[5]);
		defence[5] = defence5;

		play.Until(() => hpOf[5] < full, 20);
		// A hit costs the monster the player's attack plus the weapon's attack, minus its defence.
		Assert.Equal(full - (play.Get<int>("PlayerAttack") + play.Get<int>("WeponAttack") - play.Get<int[]>("MonsterDefense")[5]), hpOf[5]);
		Assert.Equal(otherFull, hpOf[4]);
		Assert.Equal("Mob", play.Text("Canvas/TowerMap/MonsterHpGauge/textMonster"));

		string line = "☠." + play.Get<string[]>("MonsterName")[5] + play.Lang(73);
		play.Seen(Message, () => play.Text(Message) == line, 200);
		Assert.Equal(1, play.Get<int>("MonsterTowerKill"));
		// The kill gives Ceil(0.4 × MonsterExp), so an exp of 12 gives Ceil(4.8) = 5.
		Assert.Equal((int)Mathf.Ceil(1 * 0.4f * play.Get<float[]>("MonsterExp")[5]), play.Get<int>("PlayerExp"));

		play.Until(() => hpOf[5] == 0, 200);
		// A dead monster's HP goes from below zero to 0, it waits at height −300, and its respawn
		// counter starts at its maximum.
		Assert.Equal(-300, MonsterAt(play, 5).y);
		int respawn = play.Get<int[]>("MonsterRespornTimeMax")[5];
		Assert.Equal(respawn, play.Get<int[]>("MonsterRespornTime")[5]);
		int time = play.Get<int>("FloorTime");
		play.Until(() => hpOf[5] > 0, 40 * respawn);
		Assert.Equal(play.Get<int[]>("MonsterHpMax")[5], hpOf[5]);
		Assert.Equal(0, MonsterAt(play, 5).y);
		// The floor clock falls by at least respawn − 1 before the monster returns, so the respawn
		// counter counts along with floor time.
		Assert.True(time - play.Get<int>("FloorTime") >= respawn - 1);
		Assert.Empty(play.Host.Errors);
	}

	[Fact]
	public void LevelUpRaisesTheStatsAndShowsItsLine()
	{
		using var play = new Play();
		play.Floor();
		int lv = play.Get<int>("PlayerLv"), hpMax = play.Get<int>("PlayerHpMax"), atk = play.Get<int>("PlayerAttack"), def = play.Get<int>("PlayerDefense");
		float speed = play.Get<float>("PlayerSpeed");
		play.Set("PlayerExp", play.Get<int>("PlayerExpMax") - 1);
		// Experience one short of the maximum and a monster with 1 HP mean the next blow kills and
		// levels up.
		play.Get<int[]>("MonsterHp")[5] = 1;
		PutPlayer(play, MonsterAt(play, 5) + new Vector3(0, 0, 100));

		play.Seen(Message, () => play.Text(Message) == play.Lang(72), 100);
		Assert.Equal(lv + 1, play.Get<int>("PlayerLv"));
		Assert.InRange(play.Get<int>("PlayerHpMax") - hpMax, 30, 50);
		Assert.InRange(play.Get<int>("PlayerAttack") - atk, 1, 2);
		Assert.InRange(play.Get<int>("PlayerDefense") - def, 0, 1);
		Assert.Equal(speed + 0.05f, play.Get<float>("PlayerSpeed"), 4);
		// The next level's experience maximum is the new level times ten, so level 3 rising to 4
		// gives 40.
		Assert.Equal((lv + 1) * 10, play.Get<int>("PlayerExpMax"));
		Assert.Equal("" + (lv + 1), play.Text("Canvas/TowerMap/PlayerHpGauge/textLevel"));
		Assert.Empty(play.Host.Errors);
	}

	[Fact]
	public void AKillByTheCompanionsArrowInThePlayersHitFrameCountsOnce()
	{
		using var play = new Play();
		play.FloorWithCompanion();
		var hpOf = play.Get<int[]>("MonsterHp");
		hpOf[5] = 1;
		PutPlayer(play, MonsterAt(play, 5) + new Vector3(0, 0, 100));
		// These timer values make the player's blow and the companion's arrow land in the same
		// frame. The one monster must still be counted as a single kill.
		play.Set("PlayerAttackTime", 4);	// the arrow lands in the frame of the player's hit
		play.Set("CompanionAttackTime", 7);
		play.Run("frames 1");
		Assert.True(hpOf[5] < 0);
		Assert.Equal(1, play.Get<int>("MonsterTowerKill"));
		Assert.Empty(play.Host.Errors);
	}

	[Fact]
	public void TrapsRiseAndFallNearThePlayerAndHurtHimStandingOnOne()
	{
		using var play = new Play();
		play.Floor();
		var traps = play.Get<GameObject[]>("TowerTrapObj");
		var trap = traps[0];
		// Trap 0 starts at least 800 units away, and for that distance thirty frames leave it at
		// height 0 and hidden.
		Assert.True(Vector3.Distance(trap.transform.position, PlayerAt(play)) >= 800);
		play.Run("frames 30");
		Assert.Equal(0, trap.transform.localPosition.y);
		Assert.False(trap.renderer.enabled);

		PutPlayer(play, trap.transform.position);
		// The trap's hurt is max HP / 35 with integer division, so 350 gives 10.
		int hp = play.Get<int>("PlayerHp"), hurt = play.Get<int>("PlayerHpMax") / 35;
		var heights = new List<float>();
		// Heights are recorded every frame until HP drops. The trap is seen to dip below 0 and is
		// back at 0 when the hurt lands.
		play.Until(() => { heights.Add(trap.transform.localPosition.y); return play.Get<int>("PlayerHp") < hp; }, 300);
		Assert.True(trap.renderer.enabled);
		Assert.True(heights.Min() < 0);
		Assert.Equal(0, trap.transform.localPosition.y);
		Assert.Equal(hp - hurt, play.Get<int>("PlayerHp"));
		Assert.True(Shown(play, "DamageScreen"));

		// Among the first TowerTrapMax + 1 traps, one still at least 800 units away must stay
		// hidden at height 0.
		var far = traps.Take(play.Get<int>("TowerTrapMax") + 1).First(t => Vector3.Distance(t.transform.position, PlayerAt(play)) >= 800);
		Assert.Equal(0, far.transform.localPosition.y);
		Assert.False(far.renderer.enabled);
		Assert.Empty(play.Host.Errors);
	}

	[Fact]
	public void FloorTimeCountsDownWarnsAtZeroRaisesTheOvertimeMonstersAndEndsTheFloorAtMinus101()
	{
		using var play = new Play();
		play.Floor();
		string time = play.Lang(81) + " ";
		Assert.Equal(time + "60", play.Text(FloorTimeText));
		play.Until(() => play.Text(FloorTimeText) == time + "59", 60);

		play.Set("FloorTime", 1);
		play.Seen(Message, () => play.Text(Message) == play.Lang(66), 100);
		Assert.Equal(time + "0", play.Text(FloorTimeText));
		Assert.Equal((Color)new Color32(188, 175, 0, 255), play.Get<Image>("FloorTimePanel").color);

		var hpOf = play.Get<int[]>("MonsterHp");
		// Overtime monster m rises out of −300 when FloorTime reaches −20·m and is whole and
		// standing five seconds later, at −20·m − 5. For m = 2 that is −40 and −45.
		for (int m = 1; m <= 3; m++)
		{
			Assert.Equal(0, hpOf[m]);
			play.Until(() => MonsterAt(play, m).y > -300, 500);
			Assert.Equal(-20 * m, play.Get<int>("FloorTime"));
			play.Until(() => hpOf[m] > 0, 120);
			Assert.Equal(-20 * m - 5, play.Get<int>("FloorTime"));
			Assert.Equal(0, MonsterAt(play, m).y);
			Assert.Equal(play.Get<int[]>("MonsterHpMax")[m], hpOf[m]);
		}
		// At a FloorTime of −101 the floor ends with flag 2 and the player's HP at 0.
		play.Until(() => play.Get<int>("FloorEndFlag") == 2, 1000);
		Assert.Equal(-101, play.Get<int>("FloorTime"));
		Assert.Equal(0, play.Get<int>("PlayerHp"));
		Assert.Empty(play.Host.Errors);
	}

	// After the floor ends in a fall, Noah collapses with his lines, up to the exit panel.
	static void Collapses(Play play)
	{
		var lines = play.Seen(Message, () => play.Loading == 2 && play.Lwc == 0, 400);
		Assert.Equal(6, play.Get<int>("PlayerPlayngAnimation"));
		foreach (int n in new[] { 12, 13, 14 }) Assert.Contains(play.Lang(n), lines);
		Assert.Equal("♖." + play.Lang(15), play.Text(ReturnButton));
	}

	// The exit panel's leave button takes him to the shop, where Sophie says her lines for it; his HP is full again and saved.
	static void WakesInTheShop(Play play)
	{
		// Button 82 is the exit panel's leave button.
		play.Run("button 82");
		const string sophieSays = "Canvas/SophieShop/TextBox/textMessage";
		var sophie = play.Seen(sophieSays, () => play.At(3, 1) && play.Text(sophieSays) == play.Lang(26), 600);
		foreach (int n in new[] { 24, 25, 26 }) Assert.Contains(play.Lang(n), sophie);
		Assert.Equal(play.Get<int>("PlayerHpMax"), play.Get<int>("PlayerHp"));
		Assert.Equal(play.Get<int>("PlayerHpMax"), PlayerPrefs.GetInt("PlayerHp"));
		Assert.Equal(0, play.Get<int>("FloorEndFlag"));
	}

	[Fact]
	public void DeathByAMonsterCollapsesNoahAndHeWakesInTheShop()
	{
		using var play = new Play();
		play.Floor();
		play.Set("PlayerHp", 1);
		// With 1 HP and monster 5 only 140 units ahead, one blow ends the floor with flag 2.
		PutPlayer(play, MonsterAt(play, 5) + new Vector3(0, 0, 140));
		play.Until(() => play.Get<int>("FloorEndFlag") == 2, 100);
		Collapses(play);
		WakesInTheShop(play);
		Assert.Empty(play.Host.Errors);
	}

	[Fact]
	public void GivingUpCollapsesNoahWithoutTheBonusOfferAndHeWakesInTheShop()
	{
		using var play = new Play();
		play.Floor();
		play.Run("button 88");
		// Giving up sets flag 3 at once, and the give-up text is cleared.
		Assert.Equal(3, play.Get<int>("FloorEndFlag"));
		Assert.Equal("", play.Text("Canvas/TowerMap/TextBox/GiveUp/textGiveUp"));
		Collapses(play);
		// Unlike a death, giving up leaves the bonus button's text empty.
		Assert.Equal("", play.Text(BonusButton));
		WakesInTheShop(play);
		Assert.Empty(play.Host.Errors);
	}
}
