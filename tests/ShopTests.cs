// Sophie's shop (scene 3): talk to her (condition, buy, sales, status), chests, bedroom, companion, back to title,
// go to the tower, and the bonuses that come due while playing.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Xunit;

public class ShopTests
{
	/// <summary>
	/// Scene paths the tests read; the ones ending in a slash are prefixes joined with a child's
	/// relative path, such as BuyList + "menuBuyNode1/textItemName".
	/// </summary>
	const string Message = "Canvas/SophieShop/TextBox/textMessage";
	const string Mark = "Canvas/SophieShop/TextBox/textConditionMark";
	const string Qutie = "Canvas/SophieShop/QutiePanel/textQutie";
	const string BuyList = "Canvas/SophieShop/SophieTalkMenu/BuyList/";
	const string Status = "Canvas/SophieShop/PlayerStatusPanel/";
	const string Chests = "Canvas/SophieShop/TresureOpenMenu/";
	const string Companion = "Canvas/SophieShop/CompanionMenu/";

	// A first start in English, on to the shop: the game is saved on the way.
	static Play Shop()
	{
		var play = new Play();
		play.Title();
		// Button 98 switches to English before the shop is entered, so the English item names
		// asserted below, such as ♥.S-Potion, match what the shop shows.
		play.Run("button 98");
		play.Shop();
		return play;
	}

	/// <summary>
	/// Opens the talk menu and waits for state (3, 9), the state that each talk button below is
	/// pressed from and returns to.
	/// </summary>
	static void Talk(Play play) { play.Run("button 8"); play.Until(() => play.At(3, 9)); }

	// The value that the store's file holds for key.
	static string Saved(Play play, string key) =>
		File.ReadLines(play.Prefs).Select(l => l.Split('\t')).Single(f => f[0] == key)[2];

	/// <summary>
	/// Reads a quantity back from the store: index 7 of the comma-separated record saved under
	/// ItemListData plus the item number, the same field Give writes.
	/// </summary>
	static int SavedItem(Play play, int no) => int.Parse(Saved(play, "ItemListData" + no).Split(',')[7]);

	/// <summary>
	/// Sets an item's held quantity in the item list that play.Get returns, without writing the
	/// store, so a test can hand out keys and chests without a save.
	/// </summary>
	static void Give(Play play, int no, int quantity)
	{
		var items = play.Get<string[]>("ItemListData");
		var fields = items[no].Split(',');
		fields[7] = "" + quantity;
		items[no] = string.Join(",", fields);
	}

	/// <summary>
	/// Local time to the minute as yyMMddHHmm; read as a long it grows with time, so a saved date
	/// can be checked to lie between a Now taken before an action and one taken after it.
	/// </summary>
	static string Now() => DateTime.Now.ToString("yyMMddHHmm");

	[Fact]
	public void ConditionTalkGivesHerDueBonusSavesTheTalkDateAndThenOnlyHerLine()
	{
		using var play = Shop();
		// The shop is reached without talking to her, so her bonus flag is still raised.
		Assert.Equal(1, play.Get<int>("SystemSophieBonus"));
		Talk(play);
		// Before and after bracket the talk, because the saved talk date has only minute precision
		// and the minute may roll over in between.
		string before = Now();
		UnityEngine.Random.InitState(2);	// her dice: 78 (over 20: pocket money, that many Qt)
		play.Run("button 23");
		var seen = play.Seen(Message, () => play.At(3, 9));
		string after = Now();
		string condition = play.Get<string>("SophieConditionTalk");
		// Her condition line starts with Lang(81) offset by her condition value, so which text is
		// expected depends on that value.
		Assert.StartsWith(play.Lang(81 + play.Get<int>("SystemSophieCondition")), condition);
		// All four lines must pass through the message box: the two bonus lines, the pocket money
		// line with the dice's 78 Qt, and her condition.
		foreach (var line in new[] { play.Lang(47), play.Lang(48), play.Lang(44) + " 78 Qt.", condition }) Assert.Contains(line, seen);
		// A new game holds 350 Qt, so the bonus gives 350 + 78 = 428, shown and saved alike.
		Assert.Equal("428 Qt", play.Text(Qutie));
		Assert.Equal("428", Saved(play, "PlayerQt"));
		Assert.InRange(long.Parse(Saved(play, "SystemSophieTalkDate")), long.Parse(before), long.Parse(after));
		// The flag is cleared in the store, and the heart mark in the text box empties with it.
		Assert.Equal("0", Saved(play, "SystemSophieBonus"));
		Assert.Equal("", play.Text(Mark));

		// A second talk repeats her condition line but, with the bonus spent, gives no bonus line
		// and leaves the 428 Qt unchanged.
		play.Run("button 23");
		seen = play.Seen(Message, () => play.At(3, 9));
		Assert.Contains(condition, seen);
		Assert.DoesNotContain(play.Lang(47), seen);
		Assert.Equal(428, play.Get<int>("PlayerQt"));
		Assert.Empty(play.Host.Errors);
	}

	[Fact]
	public void HerDueBonusCanBeAKeyInsteadOfQt()
	{
		using var play = Shop();
		Talk(play);
		UnityEngine.Random.InitState(14);	// her dice: 5 (20 or less: a key), then a copper one
		play.Run("button 23");
		var seen = play.Seen(Message, () => play.At(3, 9));
		Assert.Contains(play.Lang(45), seen);
		Assert.Contains(play.Lang(46), seen);
		Assert.Contains(seen, l => l.StartsWith(play.Lang(32) + " ") && l.EndsWith(".Copper Key!!"));
		// Item 1 is the copper key (the chest test pairs key 1 with chest 4); it is added both to
		// the held list and to the store, while Qt stays at the starting 350.
		Assert.Equal(1, play.Item(1));
		Assert.Equal(1, SavedItem(play, 1));
		Assert.Equal(350, play.Get<int>("PlayerQt"));
		Assert.Empty(play.Host.Errors);
	}

	[Fact]
	public void BuyingTakesThreeTimesThePriceTimesTheQuantityAddsTheItemsAndSaves()
	{
		using var play = Shop();
		play.Set("PlayerQt", 2000);	// enough for one potion and ten more
		Talk(play);
		play.Run("button 27");
		Assert.Contains(play.Lang(34), play.Seen(Message, () => play.At(3, 10) && play.Text(Message) == play.Lang(34)));
		// Each sale entry is a three-digit item number followed by a six-digit price, so
		// "056000150" would list item 56 at 150 Qt.
		var sale = play.Get<string[]>("SophieSaleItemList");
		for (int slot = 1; slot <= 7; slot++)
		{
			int no = int.Parse(sale[slot].Substring(0, 3));
			// The shown price is the six-digit price run through the game's own formatter, with "
			// Qt" appended.
			Assert.EndsWith("." + play.Host.Game.ADItemListData(no, 1), play.Text(BuyList + "menuBuyNode" + slot + "/textItemName"));
			Assert.Equal(play.Host.Game.FC_StringValueComma(int.Parse(sale[slot].Substring(3, 6))) + " Qt",
				play.Text(BuyList + "menuBuyNode" + slot + "/textItemQutie"));
		}
		// The S-Potion costs 150 Qt here, three times the 50 Qt the storage lists for it, and each
		// x10 button shows ten times its slot's price: 1500, then 6000 for a 600 Qt item, then
		// 24000 for a 2400 Qt one.
		Assert.Equal("♥.S-Potion", play.Text(BuyList + "menuBuyNode1/textItemName"));
		Assert.Equal("150 Qt", play.Text(BuyList + "menuBuyNode1/textItemQutie"));
		Assert.Equal("x10 1500 Qt", play.Text(BuyList + "BuyPieces1x10/textBuyPieces"));
		Assert.Equal("x10 6000 Qt", play.Text(BuyList + "BuyPieces2x10/textBuyPieces"));
		Assert.Equal("x10 24000 Qt", play.Text(BuyList + "BuyPieces3x10/textBuyPieces"));
		// Kept across the steps below to watch where the confirm box stands.
		var decide = Player.Host.Existing(BuyList + "MenuBuyDecideBox").transform;

		play.Run("button 71");
		play.Until(() => play.At(3, 12));
		// The box is at -170 while confirming in state (3, 12); button 79 cancels, puts the box
		// back at 500 and leaves the 2000 Qt alone.
		Assert.Equal(-170, decide.localPosition.y);
		play.Run("button 79");
		play.Until(() => play.At(3, 10));
		Assert.Equal(500, decide.localPosition.y);
		Assert.Equal(2000, play.Get<int>("PlayerQt"));

		play.Run("button 71");
		play.Until(() => play.At(3, 12));
		// Confirming one potion: 2000 - 150 = 1850 Qt, and the three held become four, both in the
		// game and in the store.
		play.Run("button 78");
		var seen = play.Seen(Message, () => play.At(3, 10));
		Assert.Contains(play.Lang(35), seen);
		Assert.Contains(play.Lang(36) + " ♥.S-Potion x1p", seen);
		Assert.Equal("1,850 Qt", play.Text(Qutie));
		Assert.Equal(4, play.Item(56));
		Assert.Equal("1850", Saved(play, "PlayerQt"));
		Assert.Equal(4, SavedItem(play, 56));

		// Button 83 picks the x10 quantity: 1850 - 1500 = 350 Qt and 4 + 10 = 14 potions, both
		// saved as well.
		play.Run("button 83");
		play.Until(() => play.At(3, 12));
		play.Run("button 78");
		Assert.Contains(play.Lang(36) + " ♥.S-Potion x10p", play.Seen(Message, () => play.At(3, 10)));
		Assert.Equal("350 Qt", play.Text(Qutie));
		Assert.Equal("350", Saved(play, "PlayerQt"));
		Assert.Equal(14, SavedItem(play, 56));

		// Closing the buy list back to the talk menu blanks its node texts and its x10 texts.
		play.Run("button 70");
		play.Until(() => play.At(3, 9));
		Assert.Equal("", play.Text(BuyList + "menuBuyNode1/textItemName"));
		Assert.Equal("", play.Text(BuyList + "BuyPieces1x10/textBuyPieces"));
		Assert.Empty(play.Host.Errors);

		// After a restart the title loads the saved game, which must still hold 350 Qt and 14
		// potions.
		play.Restart();
		play.Title();
		Assert.Equal((350, 14), (play.Get<int>("PlayerQt"), play.Item(56)));
	}

	[Fact]
	public void SalesListTheSoldGoodsPageByPageThenPayTheirQt()
	{
		using var play = Shop();
		Talk(play);
		// With nothing sold yet, the sales button only gives Lang(38) and stays in the talk menu.
		play.Run("button 24");
		Assert.Contains(play.Lang(38), play.Seen(Message, () => play.At(3, 9)));

		// Sophie sold nine kinds of goods while Noah was in the tower (a floor clear fills this list).
		var sold = play.Get<string[]>("SophieSoldGoodsList");
		int total = 0;
		for (int i = 1; i <= 9; i++)
		{
			int quantity = i == 2 ? 3 : 1;
			// Each entry is the item number and then the quantity, three digits each: i = 2 gives
			// "064003", three of item 64; the expected payment adds item data field 4 times the
			// quantity.
			sold[i] = (62 + i).ToString("000") + quantity.ToString("000");
			total += int.Parse(play.Host.Game.ADItemListData(62 + i, 4)) * quantity;
		}
		// With a list present, the press opens page one in state (3, 11): seven nodes showing
		// items 63 to 69, with the close button reading "7 / 9".
		play.Run("button 24");
		Assert.Contains(play.Lang(41), play.Seen(Message, () => play.At(3, 11) && play.Text(Message) == play.Lang(41)));
		Assert.Equal(play.Lang(39) + " 7 / 9", play.Text(BuyList + "MenuCloseBuyList/textCloseBuyListBtn"));
		Assert.EndsWith("." + play.Host.Game.ADItemListData(64, 1), play.Text(BuyList + "menuBuyNode2/textItemName"));
		Assert.Equal("x 3", play.Text(BuyList + "menuBuyNode2/textItemQutie"));
		Assert.EndsWith("." + play.Host.Game.ADItemListData(69, 1), play.Text(BuyList + "menuBuyNode7/textItemName"));

		// Button 70 turns to the last page: items 70 and 71 in nodes 1 and 2, node 3 blank, the
		// button now showing the total, and nothing paid yet.
		play.Run("button 70");
		Assert.Equal(play.Lang(40) + " " + total + " Qt", play.Text(BuyList + "MenuCloseBuyList/textCloseBuyListBtn"));
		Assert.EndsWith("." + play.Host.Game.ADItemListData(71, 1), play.Text(BuyList + "menuBuyNode2/textItemName"));
		Assert.Equal("", play.Text(BuyList + "menuBuyNode3/textItemName"));
		Assert.Equal(350, play.Get<int>("PlayerQt"));

		// A further press pays the total, saves the Qt, resets every entry to "000000" and blanks
		// the list.
		play.Run("button 70");
		var seen = play.Seen(Message, () => play.At(3, 9));
		Assert.Contains(play.Lang(43), seen);
		Assert.Contains(play.Lang(44) + " " + total + " Qt.", seen);
		Assert.Equal(play.Host.Game.FC_StringValueComma(350 + total) + " Qt", play.Text(Qutie));
		Assert.Equal("" + (350 + total), Saved(play, "PlayerQt"));
		Assert.All(sold.Skip(1), s => Assert.Equal("000000", s));
		Assert.Equal("", play.Text(BuyList + "menuBuyNode1/textItemName"));
		Assert.Empty(play.Host.Errors);
	}

	[Fact]
	public void StatusShowsLevelExpHpAttackDefenceSpeedWithGaugesAndClosesBackToTheShop()
	{
		using var play = Shop();
		play.Set("PlayerHp", 600);
		// Equipment bonuses of 5 attack, 3 defence and 1 speed, so each gauge pair below has a
		// base value and an equipped value.
		play.Set("WeponAttack", 5);
		play.Set("WeponDefense", 3);
		play.Set("BootsSpeed", 1f);
		Talk(play);
		play.Run("button 25");
		play.Until(() => play.At(3, 13));
		Assert.Equal("Noah", play.Text(Status + "textPlayerName"));
		Assert.Equal("Lv.1", play.Text(Status + "textPlayerLv"));
		Assert.Equal("exp 0/5", play.Text(Status + "textPlayerExp"));
		Assert.Equal("600/800", play.Text(Status + "HpGaugeBox/textHpValue"));
		// Attack reads base 20 over 20 + 5 and defence reads 7 over 7 + 3, while HP reads 600 over
		// the new game's maximum of 800.
		Assert.Equal("20/25", play.Text(Status + "AtGaugeBox/textAtValue"));
		Assert.Equal("7/10", play.Text(Status + "DfGaugeBox/textDfValue"));
		Assert.Equal("15/16", play.Text(Status + "SpGaugeBox/textSpValue"));
		float Gauge(string name) => Player.Host.Existing(Status + name).transform.localScale.x;
		// Each gauge's x scale is its value over a fixed full scale, compared to four decimals: HP
		// over 9999, attack over 500, defence over 150 and speed over 10.5, where boots speed 1
		// lifts 0.5 to 1.5.
		Assert.Equal(800 / 9999f, Gauge("HpGaugeBox/MaxHpGauge"), 4);
		Assert.Equal(600 / 9999f, Gauge("HpGaugeBox/HpGauge"), 4);
		Assert.Equal(20 / 500f, Gauge("AtGaugeBox/AtGauge"), 4);
		Assert.Equal(25 / 500f, Gauge("AtGaugeBox/EquipAtGauge"), 4);
		Assert.Equal(7 / 150f, Gauge("DfGaugeBox/DfGauge"), 4);
		Assert.Equal(10 / 150f, Gauge("DfGaugeBox/EquipDfGauge"), 4);
		Assert.Equal(0.5f / 10.5f, Gauge("SpGaugeBox/SpGauge"), 4);
		Assert.Equal(1.5f / 10.5f, Gauge("SpGaugeBox/EquipSpGauge"), 4);

		// Button 80 closes the status back to the talk menu and blanks it; button 26 then leaves
		// the talk for the shop itself at (3, 1).
		play.Run("button 80");
		play.Until(() => play.At(3, 9));
		Assert.Equal("", play.Text(Status + "textPlayerLv"));
		Assert.Equal(play.Lang(101), play.Text("Canvas/SophieShop/SophieTalkMenu/MenuCondition/textConditionBtn"));

		play.Run("button 26");
		play.Until(() => play.At(3, 1));
		Assert.Equal("", play.Text("Canvas/SophieShop/SophieTalkMenu/MenuCondition/textConditionBtn"));
		Assert.Equal("Lv.", play.Text("Canvas/SophieShop/SophieShopHpPanel/textMarkLv"));
		Assert.Empty(play.Host.Errors);
	}

	[Fact]
	public void EachChestOpensWithItsKeyForARandomItemOfARankAndIsSaved()
	{
		using var play = Shop();
		// Items 1 to 6 are the three keys and the three chests, one of each, paired below by key
		// number and chest number.
		for (int no = 1; no <= 6; no++) Give(play, no, 1);
		play.Run("button 9");
		Assert.Contains(play.Lang(29) + "♪", play.Seen(Message, () => play.At(3, 3) && play.Text(Message) == play.Lang(29) + "♪"));
		foreach (var (button, key, chest, path) in new[] { (58, 1, 4, "btnCopperChest/textCopperButton"),
			(59, 2, 5, "btnSilverChest/textSilverButton"), (68, 3, 6, "btnGoldenChest/textGoldenButton") })
		{
			Assert.Equal(play.Host.Game.ADItemListData(chest, 1), play.Text(Chests + path));
			// Snapshot of items 7 to 100 (94 of them) taken before opening, so that the one item
			// that changed can be found afterwards.
			var before = Enumerable.Range(7, 94).Select(play.Item).ToArray();
			play.Run("button " + button);
			var seen = play.Seen(Message, () => play.At(3, 3) && play.Text(Message).EndsWith("!!"));
			// Single fails if the chest gave nothing or changed more than one item; the change
			// must be +1, and the item's rank field 6 must lie between 1 and 6.
			int got = Enumerable.Range(7, 94).Single(no => play.Item(no) != before[no - 7]);
			Assert.Equal(before[got - 7] + 1, play.Item(got));
			Assert.InRange(int.Parse(play.Host.Game.ADItemListData(got, 6)), 1, 6);
			Assert.Contains(play.Lang(30), seen);
			Assert.Contains(play.Lang(31), seen);
			Assert.Contains(play.Lang(32) + " " + play.Host.Game.FC_GetItemTypeCode(play.Host.Game.ADItemListData(got, 2), got)
				+ "." + play.Host.Game.ADItemListData(got, 1) + "!!", seen);
			// Opening uses up both the key and the chest, in the game and in the store, and the
			// button's text then becomes ☥♔. followed by Lang(65).
			Assert.Equal((0, 0), (play.Item(key), play.Item(chest)));
			Assert.Equal((0, 0, play.Item(got)), (SavedItem(play, key), SavedItem(play, chest), SavedItem(play, got)));
			Assert.Equal("☥♔." + play.Lang(65), play.Text(Chests + path));
		}
		// Button 69 closes the chest menu back to the shop and blanks its heading.
		play.Run("button 69");
		play.Until(() => play.At(3, 1));
		Assert.Equal("", play.Text(Chests + "textOpenMenu"));
		Assert.Empty(play.Host.Errors);
	}

	[Fact]
	public void BedroomSleepRestoresHpToItsMaximumAndSaves()
	{
		using var play = Shop();
		play.Set("PlayerHpMax", 900);	// wounded, with more HP to win back than the store holds
		play.Set("PlayerHp", 100);
		play.Run("button 6");
		string morning = play.Lang(51) + "(*'-')/";
		var panel = new List<string>();
		// The loading panel's text is collected on each frame because its line is checked only
		// after the wait; the wait stops back in the shop at (3, 1) once the morning line shows.
		var seen = play.Seen(Message, () => { panel.Add(play.Text("Canvas/ScreenBoard/LoadPanel/textLoadingNow")); return play.At(3, 1) && play.Text(Message) == morning; });
		Assert.Contains(play.Lang(49), seen);
		Assert.Contains(play.Lang(50), panel);
		// HP goes from 100 to the full 900 and is saved, with the shop's HP gauge at scale 1.
		Assert.Equal(900, play.Get<int>("PlayerHp"));
		Assert.Equal("900", Saved(play, "PlayerHp"));
		Assert.Equal(1f, Player.Host.Existing("Canvas/SophieShop/SophieShopHpPanel/HpGauge").transform.localScale.x);
		Assert.Empty(play.Host.Errors);
	}

	[Fact]
	public void CompanionCostsLevelTimesSevenQtAndLetsGoHiresHerForTheTower()
	{
		using var play = Shop();
		play.Set("PlayerLv", 4);
		play.Set("CompanionAccompanying", 0);	// as when Noah last went to the tower alone
		play.Run("button 99");
		var seen = play.Seen(Message, () => play.At(3, 14));
		Assert.Contains(play.Lang(130), seen);
		Assert.Contains(play.Lang(131), play.Seen(Message, () => play.Text(Message) == play.Lang(131)));
		Assert.Equal(play.Lang(133), play.Text(Companion + "textCompanionMenu"));
		// The cost shown is level times seven: 4 × 7 = 28 Qt; button 102 declines, nothing is paid
		// and the cost text blanks.
		Assert.Equal(play.Lang(132) + " 28 Qt", play.Text(Companion + "textCost"));
		play.Run("button 102");
		play.Until(() => play.At(3, 1));
		Assert.Equal("", play.Text(Companion + "textCost"));

		play.Run("button 99");
		play.Until(() => play.At(3, 14));
		// Button 101 hires her: 350 - 28 = 322 Qt, the companion flag is set, the shop is left for
		// the floor select at (4, 1), and the Qt is saved.
		play.Run("button 101");
		Assert.Equal("322 Qt", play.Text(Qutie));
		Assert.Equal(1, play.Get<int>("CompanionAccompanying"));
		Assert.Contains(play.Lang(27), play.Seen(Message, () => play.At(4, 1)));
		Assert.Equal("322", Saved(play, "PlayerQt"));
		Assert.Empty(play.Host.Errors);
	}

	[Fact]
	public void BackToTitleSavesThePlayerAndShowsTheTitle()
	{
		using var play = Shop();
		play.Set("PlayerExp", 3);	// not saved yet
		// Button 10 returns to the title at (1, 1); the unsaved exp of 3 must reach the store on
		// the way, and the shop's caption is blanked.
		play.Run("button 10");
		Assert.Contains(play.Lang(28), play.Seen(Message, () => play.At(1, 1)));
		Assert.Equal("3", Saved(play, "PlayerExp"));
		Assert.Equal(play.Lang(4), play.Text("Canvas/ScreenBoard/TitleScreen/textTomLogo"));
		Assert.Equal(play.Lang(5), play.Text("Canvas/ScreenBoard/TitleScreen/StartButton/textButton"));
		Assert.Equal("", play.Text("Canvas/SophieShop/SceneTitle/textSceneTitle"));
		Assert.Empty(play.Host.Errors);
	}

	[Fact]
	public void GoToTheTowerSavesThePlayerAndShowsTheFloorSelect()
	{
		using var play = Shop();
		play.Set("PlayerExp", 3);	// not saved yet
		// Button 5 goes to the floor select at (4, 1) and saves on the way as the title button
		// does; with no hire, the companion flag stays 0.
		play.Run("button 5");
		Assert.Contains(play.Lang(27), play.Seen(Message, () => play.At(4, 1)));
		Assert.Equal("3", Saved(play, "PlayerExp"));
		Assert.Equal(play.Lang(87) + "\n" + play.Lang(88), play.Text("Canvas/FloorSelect/SelectFloorMessage/textFloorSelectMess"));
		Assert.Equal("", play.Text("Canvas/SophieShop/SceneTitle/textSceneTitle"));
		Assert.Equal(0, play.Get<int>("CompanionAccompanying"));
		Assert.Empty(play.Host.Errors);
	}

	[Fact]
	public void DueBonusesAreGrantedAndTheHeartShowsWhileSophiesBonusIsDue()
	{
		// Built by hand instead of through Shop so that the wait can watch the bonus panels the
		// start button brings up.
		using var play = new Play();
		play.Title();
		play.Run("button 98");
		string before = Now();
		play.Run("button 1");
		string item = null;
		// The item text is captured in the frames where the panel title is Lang(9); the wait ends
		// once the shop is reached.
		play.Until(() =>
		{
			if (play.Text("Canvas/ScreenBoard/BonusPanel/BackTitleImage/textBonusTitle") == play.Lang(9))
				item = play.Text("Canvas/ScreenBoard/BonusPanel/BackPanelImage/textBonusItem");
			return play.At(3, 1);
		});
		string after = Now();
		// The login bonus: an item with the "welcome back" panel, and the time of it saved.
		int no = Enumerable.Range(7, 94).Single(n => item == play.Host.Game.FC_GetItemTypeCode(play.Host.Game.ADItemListData(n, 2), n) + "." + play.Host.Game.ADItemListData(n, 1));
		Assert.True(SavedItem(play, no) >= 1);
		Assert.Equal("0", Saved(play, "SystemLoginBonus"));
		Assert.InRange(long.Parse(Saved(play, "SystemBackDate")), long.Parse(before), long.Parse(after));

		// Sophie was never talked to: her bonus is due, and the shop shows the heart.
		play.Run("frames 1");
		Assert.Equal(1, play.Get<int>("SystemSophieBonus"));
		Assert.Equal("♥", play.Text(Mark));

		// The login bonus comes due an hour after the last one, counted in minutes over the day's end.
		play.Set("SystemBackDateInt", 2612312350L);
		// From 23:50 on a year's last day to 00:49 on the next is 59 minutes, so the bonus is not
		// yet due; one more minute, at 00:50, makes 60 and raises the flag.
		play.Set("SystemLoginDateInt", 2701010049L);
		play.Run("frames 20");
		Assert.Equal(0, play.Get<int>("SystemLoginBonus"));
		play.Set("SystemLoginDateInt", 2701010050L);
		play.Run("frames 20");
		Assert.Equal(1, play.Get<int>("SystemLoginBonus"));

		// Thirty minutes of play raise the play-time bonus flag (nothing in the code grants anything for it).
		play.Set("SystemLoginDateInt", long.Parse(DateTime.Now.AddMinutes(-30).ToString("yyMMddHHmm")));
		play.Run("frames 20");
		Assert.Equal(1, play.Get<int>("SystemPlayTimeBonus"));
		Assert.Empty(play.Host.Errors);
	}

	[Fact]
	public void TooLittleQtAndAChestWithoutItsKeyAreRefused()
	{
		using var play = Shop();
		Talk(play);
		// With 350 Qt the x10 potions cost 1500, so the buy is refused with Lang(37), and neither
		// the Qt nor the three potions change.
		play.Run("button 27");
		play.Until(() => play.At(3, 10));
		play.Run("button 83");
		play.Until(() => play.At(3, 12));
		play.Run("button 78");
		Assert.Contains(play.Lang(37), play.Seen(Message, () => play.At(3, 10)));
		Assert.Equal((350, 3), (play.Get<int>("PlayerQt"), play.Item(56)));
		play.Run("button 70");
		play.Until(() => play.At(3, 9));
		play.Run("button 26");
		play.Until(() => play.At(3, 1));

		// At level 1 she costs 7 Qt, one more than the 6 held: Lang(37) again, and a hundred
		// frames later the companion menu is still open with 6 Qt.
		play.Set("PlayerQt", 6);
		play.Run("button 99");
		play.Until(() => play.At(3, 14));
		play.Run("button 101");
		Assert.Contains(play.Lang(37), play.Seen(Message, () => play.Text(Message) == play.Lang(37)));
		play.Run("frames 100");
		Assert.True(play.At(3, 14));
		Assert.Equal(6, play.Get<int>("PlayerQt"));
		play.Run("button 102");
		play.Until(() => play.At(3, 1));

		// Only the copper chest is given, not its key: the button shows the same text as after an
		// opening.
		Give(play, 4, 1);
		play.Run("button 9");
		play.Until(() => play.At(3, 3));
		Assert.Equal("☥♔." + play.Lang(65), play.Text(Chests + "btnCopperChest/textCopperButton"));
		play.Run("button 58");
		int frames = 0;
		// Seen gets a frame counter that stops it after 100 frames; no opening line appears in
		// them, and the chest is still held.
		Assert.DoesNotContain(play.Lang(30), play.Seen(Message, () => ++frames > 100));
		Assert.True(play.At(3, 3));
		Assert.Equal(1, play.Item(4));
		Assert.Empty(play.Host.Errors);
	}
}
