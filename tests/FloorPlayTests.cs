/*
 * Plays floor 1, and floor 10 for the boss door, through the Play harness. Each test first reaches
 * the floor through the title, shop and floor select. It then sends host commands such as click,
 * collide, button and frames, and checks game fields read by reflection, on-screen texts and
 * stored PlayerPrefs. The helpers at the top build scene paths, wrap the collide command and wait
 * for message lines, and Clear chains the key, the door and the exit panel wait so later tests can
 * reach the saved state. Every test ends by asserting that the host logged no errors.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// Playing floor 1 from the host: moving, the camera, potions, pick-ups, the goal door and the clear, the ad bonus.
public class FloorPlayTests
{
	/// <summary>
	/// Floor ends with a slash so item names are appended directly, and Items extends it to the
	/// pick-up container.
	/// </summary>
	const string Me = "TowerMap/Players/Player/PlayerPos", Floor = "TowerMap/CreateFloor/", Items = Floor + "FloorItems/";
	const string Message = "Canvas/TowerMap/TextBox/textMessage";

	// Runs frames until the message line reads line in full (it types out a letter a frame).
	static void SeeLine(Play play, string line, int max = 300) => play.Until(() => play.Text(Message) == line, max);

	/// <summary>
	/// Returns the host's report for the collision, which tests search for the sound it played. The
	/// item is relative to Floor, so pick-ups are passed with their FloorItems/ prefix.
	/// </summary>
	static string Collide(Play play, string item) => play.Run("collide " + Me + " " + Floor + item);

	/// <summary>
	/// Get returns the game's own array, not a copy, so writing an element (the boss door test sets
	/// index 11) changes live state.
	/// </summary>
	static int[] Held(Play play) => play.Get<int[]>("HoldFloorItem");

	// Takes the floor key and walks into the door: the floor is cleared and the exit panel comes up.
	static void Clear(Play play)
	{
		// The key must come first, because without it the door stays shut and the wait below fails
		// after 600 frames.
		Collide(play, "floor-key");
		Collide(play, "goal-door1");
		// Loading 2 with Lwc at 0 is the state the tests treat as the exit panel being up after
		// the clear's message sequence.
		play.Until(() => play.Loading == 2 && play.Lwc == 0, 600);
	}

	[Fact]
	public void ClickOnTheFloorWalksThePlayerThereAndTheHiredCompanionFollows()
	{
		using var play = new Play();
		play.FloorWithCompanion();
		Assert.Equal(1, play.Get<int>("CompanionAccompanying"));
		var player = play.Get<GameObject>("PlayerPos").transform;
		var companion = play.Get<GameObject>("CompanionPos").transform;
		Vector3 start = player.position, companionStart = companion.position;
		// The clicked chip's position is read before the click and is the goal the walk is
		// measured against.
		var target = Player.Host.Existing(Floor + "Mapchips/ray-floor61").transform.position;

		play.Run("click " + Floor + "Mapchips/ray-floor61");
		Assert.NotEqual(start, player.position);
		// Just after the click the player has left the start but is still more than 300 units
		// away, so the move spans frames rather than teleporting.
		Assert.True(Flat(player.position, target) > 300, "the player walks, he does not jump there");
		play.Run("frames 60");
		Assert.True(Flat(player.position, target) <= 120, "the player stops by the clicked point");
		Assert.True(Flat(companion.position, companionStart) > 100, "the companion moved");
		Assert.True(Flat(companion.position, player.position) < 200, "the companion is by the player");
		// Cells are 200 units square, so x 1050 gives column 5. The walk must end in a different
		// cell from the start, and PlayerGridX/Y and the on-screen text must agree with it.
		int gx = (int)player.position.x / 200, gy = (int)player.position.z / 200;
		Assert.NotEqual(((int)start.x / 200, (int)start.z / 200), (gx, gy));
		Assert.Equal((gx, gy), (play.Get<int>("PlayerGridX"), play.Get<int>("PlayerGridY")));
		Assert.Equal($"player grid\nx{gx},y{gy}", play.Text("Canvas/TowerMap/TextBox/textPlayerPos"));
		Assert.Empty(play.Host.Errors);
	}

	/// <summary>
	/// Zeroing y compares positions on the ground plane only, so height differences do not count.
	/// </summary>
	static float Flat(Vector3 a, Vector3 b) => Vector3.Distance(new Vector3(a.x, 0, a.z), new Vector3(b.x, 0, b.z));

	[Fact]
	public void CameraButtonCyclesTheCameraAngle()
	{
		using var play = new Play();
		play.Floor();
		play.Run("frames 20"); // the camera settles
		var camera = play.Get<GameObject>("FNF_CameraConSys_MainCamera").transform;
		var before = camera.position;
		var angles = new float[4];
		for (int i = 0; i < 4; i++)
		{
			// Each press must play the same sound, and the angle is recorded after it. After the
			// first press only, 20 frames let the camera move before its distance is checked.
			Assert.Contains("plays SeSoundList15", play.Run("button 100"));
			angles[i] = play.Get<float>("FloorCameraAngle");
			if (i == 0) { play.Run("frames 20"); Assert.True(Vector3.Distance(before, camera.position) > 50, "the camera swung round"); }
		}
		// Four presses give 1.87, 1.57, 1.27 and then 1.57 again, with FloorCameraType back at 0,
		// so after 20 frames the camera is within 1 unit of where it started.
		Assert.Equal(new[] { 1.87f, 1.57f, 1.27f, 1.57f }, angles);
		Assert.Equal(0, play.Get<int>("FloorCameraType"));
		play.Run("frames 20");
		Assert.True(Vector3.Distance(before, camera.position) < 1, "back at the first angle");
		Assert.Empty(play.Host.Errors);
	}

	[Fact]
	public void PotionHealsNowAndOverTimeAndOneFewerIsSaved()
	{
		using var play = new Play();
		play.Floor();
		// The potion buttons are pressed only once TowerItemUseFlug reads 1.
		play.Until(() => play.Get<int>("TowerItemUseFlug") == 1, 60);
		// HP is lowered to 100 so the whole heal shows without any cap being reached.
		play.Set("PlayerHp", 100);
		Assert.Contains("plays SeSoundList29", play.Run("button 20"));
		Assert.Equal(130, play.Get<int>("PlayerHp"));
		// A first start holds three S-potions, so one drink leaves 2 in ItemListData 56 and on the
		// button label.
		Assert.Equal(2, play.Item(56));
		Assert.Equal("Sポーション x2", play.Text("Canvas/TowerMap/ItemUsePanel/PotButtonS/textPotS"));
		SeeLine(play, "ポーションを飲んだ!");
		play.Until(() => play.Get<int>("PotionUseNo") == 0, 400);
		// 430 is 100 plus 30 at once plus 10 times 30 more while PotionUseNo counts down to 0.
		Assert.Equal(100 + 30 + 10 * 30, play.Get<int>("PlayerHp"));

		// Clearing the floor and leaving with button 82 for the floor select is the path after
		// which the stored entry's last field must read 2.
		Clear(play);
		play.Run("button 82");
		play.Until(() => play.At(4, 1), 600);
		Assert.EndsWith(",2", play.Stored("ItemListData56"));
		Assert.Empty(play.Host.Errors);
	}

	[Fact]
	public void PotionWithNoneHeldOnlyGivesItsLine()
	{
		using var play = new Play();
		play.Floor();
		play.Until(() => play.Get<int>("TowerItemUseFlug") == 1, 60);
		int hp = play.Get<int>("PlayerHp");
		play.Set("PlayerHp", hp - 100);
		play.Run("button 21"); // a first start holds 3 S-potions and no M-potion
		SeeLine(play, "ポーションがない0"); // LanguageData[68], then the code adds an unused 0
		// Nothing else changes: the M-potion count stays 0, no heal over time starts, and HP keeps
		// its lowered value.
		Assert.Equal(0, play.Item(57));
		Assert.Equal(0, play.Get<int>("PotionUseNo"));
		Assert.Equal(hp - 100, play.Get<int>("PlayerHp"));

		// A line typed without sound after that timed line has closed stays on the screen.
		play.Until(() => play.Text(Message) == "", 100);
		play.Host.Game.FC_DQTextNoSound(1, 0f, "Noah");
		play.Run("frames 60");
		Assert.Equal("Noah", play.Text(Message));
		Assert.Empty(play.Host.Errors);
	}

	[Fact]
	public void PickUpsGiveTheirLineAndSoundAndLeaveTheFloor()
	{
		// The seed goes to UnityEngine.Random.InitState before the host starts, so floor 1's
		// layout repeats from run to run.
		using var play = new Play(21);
		play.Floor(); // with seed 21 floor 1 holds copperkey, silverbox, goldenbox, compass--, sandglass, crystal--0

		Assert.Contains("plays SeSoundList19", Collide(play, "FloorItems/compass--"));
		SeeLine(play, "☸.コンパス を手に入れた!");
		// The compass is held at slot 9, the floor key at 1, and the loop's copper key and boxes
		// at 2, 6 and 7, each as 1 once taken.
		Assert.Equal(1, Held(play)[9]);
		// The compass is moved below the floor rather than destroyed, unlike the keys, boxes,
		// sandglass and crystal, which no longer exist afterwards.
		Assert.True(Player.Host.Existing(Items + "compass--").transform.position.y < -100);
		// the key lies at cell x10,y11, the player stands at x2,y5
		Assert.Equal("鍵\n← ↓", play.Text("Canvas/TowerMap/TextBox/textCompass"));
		Assert.True(Player.Host.Existing("Canvas/TowerMap/TextBox/bbCompass").GetComponent<UnityEngine.UI.Image>().enabled);
		var key = play.Get<GameObject>("FloorKeyPos").transform;

		Assert.Contains("plays SeSoundList20", Collide(play, "floor-key"));
		SeeLine(play, "☥.鍵 を手に入れた!");
		Assert.Equal(1, Held(play)[1]);
		Assert.True(play.Get<UnityEngine.UI.Image>("FloorKeyIcon").enabled);
		Assert.False(key.gameObject.renderer.enabled);
		Assert.True(key.position.y < -100);
		// Once the key is held, the compass text is emptied.
		Assert.Equal("", play.Text("Canvas/TowerMap/TextBox/textCompass"));

		foreach (var (name, hold, line) in new[] { ("copperkey", 2, "☥.銅の鍵"), ("silverbox", 6, "♚.銀の宝箱"), ("goldenbox", 7, "♚.金の宝箱") })
		{
			Assert.Contains("plays SeSoundList18", Collide(play, "FloorItems/" + name));
			SeeLine(play, line + " を手に入れた!");
			Assert.Equal(1, Held(play)[hold]);
			Assert.Null(Player.Host.Existing(Items + name));
		}

		int time = play.Get<int>("FloorTime");
		Assert.Contains("plays SeSoundList21", Collide(play, "FloorItems/sandglass"));
		// The sandglass adds 60, and the range also accepts one tick of the floor timer between
		// the two reads.
		Assert.InRange(play.Get<int>("FloorTime") - time, 59, 60);
		SeeLine(play, "☫.砂時計 を手に入れた! 時間+60");
		Assert.Null(Player.Host.Existing(Items + "sandglass"));

		int qt = play.Get<int>("PlayerQt");
		Assert.Contains("plays SeSoundList1", Collide(play, "FloorItems/crystal--0"));
		// A crystal adds 5 Qt to the stored count, and the line names the same amount.
		Assert.Equal(qt + 5, play.Get<int>("PlayerQt"));
		SeeLine(play, "5 Qt を手に入れた!");
		Assert.Null(Player.Host.Existing(Items + "crystal--0"));
		Assert.Empty(play.Host.Errors);
	}

	[Fact]
	public void GoalDoorStaysShutWithoutTheKeyAndWithItTheFloorIsCleared()
	{
		// With seed 9, floor 1's pick-ups include the silver key, golden key and copper box
		// collected below, which later appear as saved item counts.
		using var play = new Play(9);
		play.Floor();
		var door = play.Get<GameObject>("GoalDoor1Pos").transform;
		Collide(play, "goal-door1");
		SeeLine(play, "扉が開かない... ( ;-; )o☥");
		// Without the key the door neither ends the floor nor moves from y 0.
		Assert.Equal(0, play.Get<int>("FloorEndFlag"));
		Assert.Equal(0, door.position.y);

		Collide(play, "FloorItems/silverkey");
		Collide(play, "FloorItems/goldenkey");
		Collide(play, "FloorItems/copperbox");
		// Qt is read after the other pick-ups, so the only later gain is the clear bonus.
		int qt = play.Get<int>("PlayerQt");
		Collide(play, "floor-key");
		Collide(play, "goal-door1");
		Assert.Equal(1, play.Get<int>("FloorEndFlag"));
		SeeLine(play, "♖.フロア 1 クリア!(*^v^*)");
		SeeLine(play, "フロアクリア!");
		Assert.True(door.position.y > 100, "the door rose");
		SeeLine(play, "☠.倒したモンスター x 0");
		int time = play.Get<int>("FloorTime");
		SeeLine(play, "☫.残り時間 " + time);
		int bonus = 10 + time / 3 + 101; // floor base, no kill, time left, first clear of floor 1
		// With 90 left the bonus is 10 + 30 + 101 = 141, and integer division drops any remainder
		// of time / 3.
		SeeLine(play, "♖.クリアボーナス " + bonus + " Qt!!");
		play.Until(() => play.Loading == 2 && play.Lwc == 0, 200);
		Assert.Equal(qt + bonus, play.Get<int>("PlayerQt"));
		Assert.Equal(1, PlayerPrefs.GetInt("CompleteFloor1"));
		// Items 1 to 4 hold counts 0, 1, 1, 1 in memory and already in storage. After leaving for
		// the floor select, the stored counts must stay the same.
		Assert.Equal(new[] { 0, 1, 1, 1 }, new[] { 1, 2, 3, 4 }.Select(play.Item));
		Assert.Equal(qt + bonus, PlayerPrefs.GetInt("PlayerQt"));	// saved with the cleared floor, before the panel's wait
		Assert.Equal(new[] { "0", "1", "1", "1" }, new[] { 1, 2, 3, 4 }.Select(n => play.Stored("ItemListData" + n).Split(',')[7]));
		Assert.Equal("動画を見てボーナス", play.Text("Canvas/ScreenBoard/AffiliatePanel/GetBonusBtn/textGetBonus"));
		Assert.Equal("♖.塔から出る", play.Text("Canvas/ScreenBoard/AffiliatePanel/GotoReturnBtn/textGotoReturn"));

		play.Run("button 82");
		play.Until(() => play.At(4, 1), 600);
		Assert.Equal(new[] { "0", "1", "1", "1" }, new[] { 1, 2, 3, 4 }.Select(n => play.Stored("ItemListData" + n).Split(',')[7]));
		Assert.Empty(play.Host.Errors);
	}

	[Fact]
	public void BossFloorDoorAlsoNeedsTheShard()
	{
		using var play = new Play();
		play.Title();
		play.Run("button 87");
		play.FloorSelect();
		// Button 89 starts the list scrolling and 91 stops it once ScrSelectFloorNo reaches 10.
		play.Run("button 89");
		play.Until(() => play.Get<float>("ScrSelectFloorNo") == 10, 60);
		play.Run("button 91");
		Assert.Equal("フロア 10", play.Text("Canvas/FloorSelect/SelectButton/textFloorNoButton"));
		play.Run("button 12");
		play.Until(() => play.At(2, 1));
		Assert.Equal(10, play.Get<int>("NowFloor"));
		// Floor 10 is flagged as a boss floor, and its exit is goal-door2.
		Assert.Equal(1, play.Get<int>("BossFloor"));

		Collide(play, "floor-key");
		Collide(play, "goal-door2");
		SeeLine(play, "扉が開かない... ( ;-; )o☵");
		Assert.Equal(0, play.Get<int>("FloorEndFlag"));

		// With the shard and the key both held, the second try opens the door.
		Held(play)[11] = 1; // the shard, which the boss leaves when killed
		Collide(play, "goal-door2");
		Assert.Equal(1, play.Get<int>("FloorEndFlag"));
		SeeLine(play, "♖.フロア 10 クリア!(*^v^*)");
		SeeLine(play, "フロアクリア!");
		Assert.True(play.Get<GameObject>("GoalDoor2Pos").transform.position.y > 100, "the door rose");
		Assert.Empty(play.Host.Errors);
	}

	[Fact]
	public void AdBonusGivesAnItemAndSavesItThenTheFloorSelectComes()
	{
		using var play = new Play();
		play.Floor();
		Clear(play); // on a first start SystemAffiliateBtnRate is 100: the draw always offers the ad
		// These are the counts of items 1 to 100 before the ad, used to find the one the bonus
		// adds.
		var before = Enumerable.Range(1, 100).Select(play.Item).ToArray();
		Assert.Contains("Affiliate Script Run", play.Run("button 81"));
		// Loading 4 comes within 20 frames of button 81. Six more frames deliver the ad's finish
		// message, the completion text and the sound, all in the host report.
		play.Until(() => play.Loading == 4, 20);
		string report = play.Run("frames 6");
		Assert.Contains("MessageReceive", report);
		Assert.Contains("最後まで再生した", report);
		Assert.Contains("plays SeSoundList14", report);
		var gained = Enumerable.Range(1, 100).Where(n => play.Item(n) != before[n - 1]).ToList();
		// Exactly one item changes, by one. The panel ends with its ADItemListData name, and
		// storage already holds the new count.
		int item = Assert.Single(gained);
		Assert.Equal(before[item - 1] + 1, play.Item(item));
		Assert.Equal("動画ボーナス!", play.Text("Canvas/ScreenBoard/BonusPanel/BackTitleImage/textBonusTitle"));
		Assert.EndsWith("." + play.Host.Game.ADItemListData(item, 1), play.Text("Canvas/ScreenBoard/BonusPanel/BackPanelImage/textBonusItem"));
		Assert.Equal((before[item - 1] + 1).ToString(), play.Stored("ItemListData" + item).Split(',')[7]);

		// After the panel the game moves to the floor select, and the bonus item text is emptied.
		play.Until(() => play.At(4, 1), 600);
		Assert.Equal("", play.Text("Canvas/ScreenBoard/BonusPanel/BackPanelImage/textBonusItem"));
		Assert.Empty(play.Host.Errors);
	}
}
