using System.Linq;
using UnityEngine;
using Xunit;

// The storage in Sophie's shop (scene 3, TOMSystemLoading 5/6/8): its list, scroll, selection, equip, use and close.
public class StorageTests
{
	/// <summary>
	/// The storage's texts sit under this path; Message is the line a storage button writes out.
	/// </summary>
	const string List = "Canvas/SophieShop/StorageList/";
	const string Message = List + "StorageTextBox/textStorageMessage";
	static string Node(int node, string text) => List + "StorageScroll/storageNode" + node + "/" + text;
	static string Selected(string text) => List + "StorageSelectImage/" + text;

	// A later start on a saved game (a new game's four items, or the Test Data title button's many), in the storage.
	static Play Storage(bool testData, bool english = false)
	{
		var play = new Play();
		play.Title();
		if (testData) play.Run("button 87");
		// The language is chosen before the quit and the restart, so the later start opens in
		// English.
		if (english) { play.Run("button 98"); play.Run("quit"); }
		play.Restart();
		play.Shop();
		play.Run("button 7");
		// Scene 3 with TOMSystemLoading 5 means the storage is open and takes buttons.
		play.Until(() => play.At(3, 5));
		return play;
	}

	static float ListY(Play play) => play.Get<GameObject>("StorageScr").transform.localPosition.y;

	// The nodes in the list's view, top to bottom: those less than 200 px from its zero (the scripts move a node on
	// past that).
	static int[] InView(Play play)
	{
		var nodes = play.Get<GameObject[]>("StorageNode");
		// A node's place in the view is its own y plus the list's scroll.
		float Y(int n) => nodes[n].transform.localPosition.y + ListY(play);
		// Nodes 0..10 are all the list has; a larger y is higher on screen, so the descending
		// order runs top to bottom.
		return Enumerable.Range(0, 11).Where(n => System.Math.Abs(Y(n)) < 200).OrderByDescending(Y).ToArray();
	}

	// With the list at a stop, its view shows the nine items around the one at its zero in order, the selected item
	// among them, and the panel names the selected item.
	static void AssertView(Play play, int selected)
	{
		string Name(int item) => item < 1 ? "" : play.Host.Game.ADItemListData(item, 1);
		// Nodes are 40 px apart. At 0 the zero holds item 1; at 480 it holds item 13, so the view
		// shows items 9..17.
		int zero = (int)ListY(play) / 40 + 1;
		// Items below 1 are the blank places above the first item.
		Assert.Equal(Enumerable.Range(zero - 4, 9).Select(Name), InView(play).Select(n => play.Text(Node(n, "textItemName"))));
		Assert.InRange(selected, zero - 4, zero + 4);
		Assert.Equal(Name(selected), play.Text(Selected("textItemName")));
	}

	// The button that presses or lets go a node of the list (nodes 0..9: buttons 30..39 / 40..49; node 10: 28 / 29).
	static string NodeButton(int node, bool letGo) => "button " + (node == 10 ? (letGo ? 29 : 28) : (letGo ? 40 : 30) + node);

	// Presses and releases a node of the list.
	static void Tap(Play play, int node)
	{
		play.Run(NodeButton(node, letGo: false));
		play.Run(NodeButton(node, letGo: true));
	}

	// Holds an arrow (down: 94 / 96, up: 93 / 95) for some frames.
	static void Arrow(Play play, bool down, int frames)
	{
		play.Run(down ? "button 94" : "button 93");
		play.Run("frames " + frames);
		play.Run(down ? "button 96" : "button 95");
	}

	// Presses a button of the storage and waits until its line is written out and the storage takes buttons again.
	static void Press(Play play, int button, string line)
	{
		play.Run("button " + button);
		// The line is written out over frames, so this waits up to 200 for the whole of it.
		play.Until(() => play.Text(Message) == line, 200);
		// Buttons pressed before this state comes back would not be taken.
		play.Until(() => play.At(3, 5));
	}

	[Fact]
	public void StorageListsTheSavedItemsOneNodeEachAndTheSelectedOnesDetails()
	{
		using var play = Storage(testData: false);
		// At 0 the list is shown; closing moves it to 700.
		Assert.Equal(0, play.Get<Transform>("StorageListTransform").localPosition.x);
		// a new game's four items and what the first day's bonuses gave, in item order from node 3 on, the rest blank
		var owned = Enumerable.Range(1, 100).Where(n => play.Item(n) > 0).ToList();
		Assert.Equal(owned.Count, play.Get<int>("MaxStorage"));
		var view = InView(play);
		for (int i = 0; i < view.Length; i++)
			Assert.Equal(i >= 4 && i < 4 + owned.Count, play.Text(Node(view[i], "textItemName")) != "");
		var items = new[] {
			(56, new[] { "♥", "Sポーション", "heal300", "50 Qt" }),
			(60, new[] { "☤", "練習用の剣", "0", "10 Qt" }),
			(61, new[] { "☬", "鍋のふた", "0", "10 Qt" }),
			(62, new[] { "♘", "古い靴", "0.0", "10 Qt" }) };
		foreach (var (item, texts) in items)
		{
			// The node of an owned item is its place among them plus the four blank places.
			int node = view[4 + owned.IndexOf(item)];
			Assert.Equal(texts.Append("x" + play.Item(item)),
				new[] { "textItemType", "textItemName", "textItemStatus", "textItemQutie", "textItemPieces" }.Select(t => play.Text(Node(node, t))));
		}

		// The weapon, shield and boots lines show the equipped items, whichever item is selected.
		Tap(play, view[4 + owned.IndexOf(56)]);
		Assert.Equal("♥", play.Text(Selected("textItemType")));
		Assert.Equal("Sポーション", play.Text(Selected("textItemName")));
		Assert.Equal("★", play.Text(Selected("textItemRank")));
		Assert.Equal(play.Lang(119), play.Text(Selected("textItemInfo")));
		Assert.Equal("heal300", play.Text(Selected("textItemParam")));
		Assert.Equal("☤ 練習用の剣", play.Text(Selected("textItemWepR")));
		Assert.Equal("☬ 鍋のふた", play.Text(Selected("textItemWepL")));
		Assert.Equal("♘ 古い靴", play.Text(Selected("textItemWepB")));
		Assert.Empty(play.Host.Errors);
	}

	// The list of the Test Data's hundred items, in English, scrolled by the arrows past its first eleven and by a drag.
	[Fact]
	public void ArrowsAndDragsScrollTheListAndATappedNodeIsSelected()
	{
		using var play = Storage(testData: true, english: true);
		// The arrow moves the list 20 px a frame, so two frames move it one item. Twelve frames,
		// 240 px, put item 7 at the zero.
		Arrow(play, down: true, frames: 2);
		Assert.Equal(40, ListY(play));
		AssertView(play, 2);

		// The list at 40 puts item 2 at the zero, so two below it is item 4.
		Tap(play, InView(play)[6]);   // two below the list's zero: the copper chest
		AssertView(play, 4);
		Assert.Equal("chest", play.Text(Selected("textItemParam")));

		// the selection keeps its place on the screen, two below the zero, as the list scrolls
		Arrow(play, down: true, frames: 22);
		// 22 more frames add 440 px, so item 13 is at the zero and the selection, 15, is two
		// below.
		Assert.Equal(480, ListY(play));
		AssertView(play, 15);
		Arrow(play, down: true, frames: 50);
		AssertView(play, 40);
		Arrow(play, down: false, frames: 2);
		AssertView(play, 39);

		// a held node dragged 80 px up takes the list with it; let go, it is selected where it stands
		int held = InView(play)[6];
		play.Run("mouse 320 200");
		play.Run(NodeButton(held, letGo: false));
		play.Run("frames 1");
		play.Run("mouse 320 280");
		play.Run("frames 1");
		// The pointer moved 80 px, so 1440 becomes 1520 and the held node stays under it.
		Assert.Equal(1520, ListY(play));
		AssertView(play, 41);
		play.Run(NodeButton(held, letGo: true));
		play.Run("frames 5");
		Assert.Equal(1520, ListY(play));
		AssertView(play, 39);
		// In English the refusal line comes before the item; in Japanese it comes after the item.
		Press(play, 18, play.Lang(52) + " ☤.Great Sword");
		Assert.Equal(39, play.Get<int>("EqWeponNoR"));
		Assert.True(play.At(3, 5));
		Assert.Empty(play.Host.Errors);
	}

	[Fact]
	public void EquipMakesTheWeaponShieldAndBootsTheEquippedOnesAndSavesThem()
	{
		using var play = Storage(testData: true);
		Arrow(play, down: true, frames: 12);   // item 7 at the list's zero
		Press(play, 18, "☤.木の剣 " + play.Lang(52));
		Arrow(play, down: true, frames: 1);   // the selection moves on to the next item, the shield
		Press(play, 18, "☬.革の盾 " + play.Lang(52));
		Arrow(play, down: true, frames: 2);   // and the boots
		Press(play, 18, "♘.サンダル " + play.Lang(52));

		Assert.Equal("☤ 木の剣", play.Text(Selected("textItemWepR")));
		Assert.Equal("☬ 革の盾", play.Text(Selected("textItemWepL")));
		Assert.Equal("♘ サンダル", play.Text(Selected("textItemWepB")));
		Assert.Equal((7, 8, 9), (play.Get<int>("EqWeponNoR"), play.Get<int>("EqWeponNoL"), play.Get<int>("EqWeponNoB")));
		Assert.Equal((2, 1, 0.5f), (play.Get<int>("WeponAttack"), play.Get<int>("WeponDefense"), play.Get<float>("BootsSpeed")));
		Assert.Empty(play.Host.Errors);

		play.Restart();
		// After the restart these values can only come from the store, so the equip saved them.
		Assert.Equal((7, 8, 9), (PlayerPrefs.GetInt("EqWeponNoR"), PlayerPrefs.GetInt("EqWeponNoL"), PlayerPrefs.GetInt("EqWeponNoB")));
		Assert.Equal((2, 1, 0.5f), (PlayerPrefs.GetInt("WeponAttack"), PlayerPrefs.GetInt("WeponDefense"), PlayerPrefs.GetFloat("BootsSpeed")));
	}

	[Fact]
	public void UsingABoosterAppliesItHoldsOneFewerAndSavesTheItemListAndThePlayer()
	{
		using var play = Storage(testData: true);
		play.Set("PlayerHp", 500);   // as after a floor's fights
		Arrow(play, down: true, frames: 18);   // item 10 at the list's zero: the herb, hp+100
		int herbs = play.Item(10);
		Press(play, 19, play.Lang(57) + " [100p] " + play.Lang(58));
		Assert.Equal(600, play.Get<int>("PlayerHp"));
		Assert.Equal(herbs - 1, play.Item(10));
		Assert.Empty(play.Host.Errors);

		play.Restart();
		// The eighth field of a stored item line is its quantity.
		Assert.Equal("10,Herb,6,hp+100,15,60,1," + (herbs - 1), play.Stored("ItemListData10"));
		Assert.Equal(600, PlayerPrefs.GetInt("PlayerHp"));
	}

	[Fact]
	public void CloseHidesTheStorageAndGivesBackTheShop()
	{
		using var play = Storage(testData: true);
		play.Run("button 17");
		play.Until(() => play.At(3, 1));
		// Closing also blanks the list, the selection panel and the close caption.
		Assert.Equal(700, play.Get<Transform>("StorageListTransform").localPosition.x);
		Assert.Equal("", play.Text(Node(3, "textItemName")));
		Assert.Equal("", play.Text(Selected("textItemName")));
		Assert.Equal("", play.Text(Selected("textItemWepR")));
		Assert.Equal("", play.Text(Selected("StorageCloseButton/textListClose")));
		play.Run("button 7");
		play.Until(() => play.At(3, 5));
		Assert.Equal(0, play.Get<Transform>("StorageListTransform").localPosition.x);
		// Reopening fills the list again from the first item.
		Assert.Equal("銅の鍵", play.Text(Node(3, "textItemName")));
		Assert.Empty(play.Host.Errors);
	}

	// A potion can be neither equipped nor used in the shop, an equipment item can't be used: each gets its line and
	// nothing changes.
	[Fact]
	public void ItemsThatCannotBeEquippedOrUsedGetTheirLine()
	{
		using var play = Storage(testData: false);
		var owned = Enumerable.Range(1, 100).Where(n => play.Item(n) > 0).ToList();
		int potions = play.Item(56);
		// With the list at its top, node 3 holds the first owned item.
		Tap(play, 3 + owned.IndexOf(56));
		Assert.Equal("Sポーション", play.Text(Selected("textItemName")));
		Press(play, 18, play.Lang(53));
		// The refused equip leaves the new game's sword equipped.
		Assert.Equal(60, play.Get<int>("EqWeponNoR"));
		Assert.Equal("☤ 練習用の剣", play.Text(Selected("textItemWepR")));
		Press(play, 19, play.Lang(63));
		Assert.Equal(potions, play.Item(56));
		Tap(play, 3 + owned.IndexOf(60));
		Assert.Equal("練習用の剣", play.Text(Selected("textItemName")));
		Press(play, 19, play.Lang(64));
		Assert.Equal(1, play.Item(60));
		Assert.Empty(play.Host.Errors);
	}

	// The list stops at its top: the up arrow does nothing there, a tap on a blank node above the first item selects the
	// first item, and a drag past the top springs back once the node is let go.
	[Fact]
	public void TheListStopsAtItsTop()
	{
		using var play = Storage(testData: true);
		Arrow(play, down: false, frames: 3);
		Assert.Equal(0, ListY(play));
		// Item 4 is selected first, so the first item's name can only come from the tap on blank
		// node 0.
		Tap(play, 6);
		Tap(play, 0);
		Assert.Equal("銅の鍵", play.Text(Selected("textItemName")));

		play.Run("mouse 320 200");
		play.Run("button 33");
		play.Run("frames 1");
		// Moving the pointer 50 px down pulls the list past its top.
		play.Run("mouse 320 150");
		play.Run("frames 1");
		Assert.True(ListY(play) < 0);
		play.Run("button 43");
		// The list springs back over frames after the node is let go; the check after five more
		// frames shows that it stays at 0.
		play.Until(() => ListY(play) == 0, 100);
		play.Run("frames 5");
		Assert.Equal(0, ListY(play));
		Assert.Empty(play.Host.Errors);
	}
}
