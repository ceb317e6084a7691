/*
 * Drives the title screen through its buttons and checks both the screen and what PlayerPrefs
 * keeps. Start gives the login and welcome back bonuses and opens the shop; Erase Data and Test
 * Data rewrite the item list from resource files; the language buttons switch the title, the
 * captions and the name lists; Quit and Website act through the host. Many tests end with
 * play.Restart, so that a fresh start reads only the saved store. SavedInEnglish builds a game
 * saved in English by switching, quitting and restarting.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class TitleTests
{
	const string Title = "Canvas/ScreenBoard/TitleScreen/";
	const string Bonus = "Canvas/ScreenBoard/BonusPanel/";

	static string[] Resource(string name) =>
		File.ReadAllText(Path.Combine(UnityEngine.StandIn.Engine.ResourcesFolder, name + ".txt")).Split('\n');

	// Item quantities as the store holds them.
	static int[] StoredItems() =>
		Enumerable.Range(0, 101).Select(n => n == 0 ? 0 : int.Parse(PlayerPrefs.GetString("ItemListData" + n).Split(',')[7])).ToArray();

	static void AssertTitle(Play play, string logo, string version, string start, string erase, string quit, string web)
	{
		Assert.True(play.At(1, 1));
		Assert.Equal(logo, play.Text(Title + "textTomLogo"));
		// The version caption is the host's version with J or E appended for the language.
		Assert.Equal(Player.Host.Version + version, play.Text(Title + "textVersion"));
		Assert.Equal(start, play.Text(Title + "StartButton/textButton"));
		Assert.Equal(erase, play.Text(Title + "EraseButton/textButton"));
		Assert.Equal(quit, play.Text(Title + "QuitButton/textButton"));
		Assert.Equal(web, play.Text(Title + "WebButton/textButton"));
	}

	static void AssertJapaneseTitle(Play play) => AssertTitle(play, "メビウスの塔", "J", "はじめる", "データ消去", "おわる", "ウェブサイト");
	static void AssertEnglishTitle(Play play) => AssertTitle(play, "Tower of Mevius", "E", "Start", "Erase Data", "Quit", "Website");

	// The names that the storage's nodes show, blanks left out.
	static List<string> StorageNames(Play play) =>
		Enumerable.Range(0, 11).Select(i => play.Text("Canvas/SophieShop/StorageList/StorageScroll/storageNode" + i + "/textItemName"))
			.Where(t => t != "").ToList();

	// A later start on a game saved in English, at the title.
	static Play SavedInEnglish()
	{
		// Switching, quitting and restarting leaves a game saved in English, which the title then
		// loads.
		var play = new Play();
		play.Title();
		play.Run("button 98");
		play.Run("quit");
		play.Restart();
		play.Title();
		return play;
	}

	[Fact]
	public void StartGivesTheLoginBonusesSavesTheDaysAndOpensSophiesShop()
	{
		using var play = new Play();
		play.Title();
		// Index 0 is a placeholder so that each index is an item number, matching StoredItems.
		var before = Enumerable.Range(0, 101).Select(n => n == 0 ? 0 : play.Item(n)).ToArray();
		play.Run("button 1");
		var panels = new List<(string title, string item)>();
		// Every distinct pair of title and item that the bonus panel shows is collected until the
		// shop greets with its welcome line.
		play.Until(() =>
		{
			var shown = (play.Text(Bonus + "BackTitleImage/textBonusTitle"), play.Text(Bonus + "BackPanelImage/textBonusItem"));
			if (shown.Item1 != "" && !panels.Contains(shown)) panels.Add(shown);
			return play.Text("Canvas/SophieShop/TextBox/textMessage") == "おかえりなさい!";
		});
		// A first start shows the first day's login bonus and then the welcome back bonus, in that
		// order.
		Assert.Equal(new[] { "1 日目のログインボーナス!", "おかえりボーナス!" }, panels.Select(p => p.title));
		play.Until(() => play.At(3, 1));
		Assert.Equal("ソフィーのお店", play.Text("Canvas/SophieShop/SceneTitle/textSceneTitle"));
		Assert.Equal("", play.Text(Title + "StartButton/textButton"));
		var names = play.Get<string[]>("ItemNameListJpn");
		Assert.Empty(play.Host.Errors);

		play.Restart();
		Assert.Equal(1, PlayerPrefs.GetInt("SystemDays"));
		// After a restart, the stored quantities minus the earlier ones add up to 2, one item per
		// panel, and each panel's item ends with a dot and the Japanese name of an item that grew.
		var gained = StoredItems().Zip(before, (now, was) => now - was).ToArray();
		Assert.Equal(2, gained.Sum());
		foreach (var panel in panels)
			Assert.Contains(Enumerable.Range(1, 100), n => gained[n] > 0 && panel.item.EndsWith("." + names[n]));

		// A start on the next day (over a month's end too) counts the second day in a row.
		PlayerPrefs.SetString("SystemDaysLoginData1", System.DateTime.Now.AddDays(-1).ToString("yyMMdd"));
		// Saved so that the restarted game reads yesterday as the first login day.
		PlayerPrefs.Save();
		play.Restart();
		play.Title();
		Assert.Equal(2, play.Get<int>("SystemDays"));
	}

	[Fact]
	public void EraseDataOnASavedGameWritesANewGameAndTheTitleStays()
	{
		using var play = new Play();
		// A visit to the shop saves a game whose item list no longer matches the new game format,
		// so the erase has something to undo.
		play.Shop();
		play.Restart();
		play.Title();
		var format = Resource("itemdataformat");
		Assert.NotEqual(format.Skip(1).Take(100), play.Get<string[]>("ItemListData").Skip(1).Take(100));

		// Erase Data plays sound 12 and, five frames on, leaves the Japanese title with the
		// format's item list and the player named Noah.
		string screen = play.Run("button 2");
		Assert.Contains("plays SeSoundList12", screen);
		play.Run("frames 5");
		AssertJapaneseTitle(play);
		Assert.Equal(format.Skip(1).Take(100), play.Get<string[]>("ItemListData").Skip(1).Take(100));
		Assert.Equal("Noah", play.Get<string>("PlayerName"));
		Assert.Empty(play.Host.Errors);

		play.Restart();
		// After a restart the store holds the new game: the format's item list, zero days, an
		// all-zero back date and the first login flag set.
		Assert.Equal(format.Skip(1).Take(100), Enumerable.Range(1, 100).Select(n => PlayerPrefs.GetString("ItemListData" + n)));
		Assert.Equal(0, PlayerPrefs.GetInt("SystemDays"));
		Assert.Equal("0000000000", PlayerPrefs.GetString("SystemBackDate"));
		Assert.Equal(1, PlayerPrefs.GetInt("firstlogin"));
		Assert.Equal("Noah", PlayerPrefs.GetString("PlayerName"));
	}

	[Fact]
	public void TestDataClearsEveryFloorAndGivesTheTestItems()
	{
		using var play = new Play();
		play.Title();
		string screen = play.Run("button 87");
		Assert.Contains("plays SeSoundList12", screen);
		play.Run("frames 5");
		AssertJapaneseTitle(play);
		var test = Resource("itemdatatest");
		Assert.Equal(test.Skip(1).Take(100), play.Get<string[]>("ItemListData").Skip(1).Take(100));
		// Test Data marks floors 1 to MaxFloor complete, with index 0 skipped, both in the game
		// and in the store.
		int floors = play.Get<int>("MaxFloor");
		Assert.True(floors > 1);
		Assert.All(play.Get<int[]>("CompleteFloor").Skip(1).Take(floors), c => Assert.Equal(1, c));
		Assert.Empty(play.Host.Errors);

		play.Restart();
		Assert.Equal(test.Skip(1).Take(100), Enumerable.Range(1, 100).Select(n => PlayerPrefs.GetString("ItemListData" + n)));
		Assert.All(Enumerable.Range(1, floors), i => Assert.Equal(1, PlayerPrefs.GetInt("CompleteFloor" + i)));
	}

	// Test Data or Erase Data on a game saved in English starts a game in Japanese throughout: the title and captions,
	// the monster names, the bonus panel's item, the storage and Sophie's buy list, no name blank.
	[Theory]
	[InlineData(87)]
	[InlineData(2)]
	public void TestOrEraseDataOnAGameSavedInEnglishIsJapaneseThroughout(int button)
	{
		using var play = SavedInEnglish();
		// Buttons 87 and 2 both end on the Japanese title, with the Japanese storage caption and
		// first monster name.
		play.Run("button " + button);
		play.Run("frames 5");
		AssertJapaneseTitle(play);
		Assert.Equal("倉庫", play.Text("Canvas/SophieShop/StorageButton/textButton"));
		Assert.Equal(Resource("monstername-jpn")[1], play.Host.Game.ADMonsterListData(1, 0));
		// Blank lines are dropped so that an empty shown name cannot match; each shown name must
		// end with a Japanese name, after a dot where the text carries a type mark.
		var names = Resource("itemname-jpn").Skip(1).Where(n => n != "").ToList();
		void AssertNames(IEnumerable<string> shown, string after = "")
		{
			Assert.NotEmpty(shown);
			Assert.All(shown, t => Assert.Contains(names, n => t.EndsWith(after + n)));
		}

		play.Run("button 1");
		AssertNames(play.Seen(Bonus + "BackPanelImage/textBonusItem", () => play.At(3, 1)).Where(t => t != ""), ".");
		play.Run("button 7");
		play.Until(() => play.At(3, 5));
		AssertNames(StorageNames(play));
		play.Run("button 17");
		play.Until(() => play.At(3, 1));
		play.Run("button 8");
		play.Until(() => play.At(3, 9));
		play.Run("button 27");
		play.Until(() => play.At(3, 10));
		AssertNames(Enumerable.Range(1, 7).Select(i => play.Text("Canvas/SophieShop/SophieTalkMenu/BuyList/menuBuyNode" + i + "/textItemName")), ".");
		Assert.Empty(play.Host.Errors);
	}

	[Fact]
	public void EnglishRewritesTheTitleAndCaptionsAndTheNextStartOpensInEnglish()
	{
		using var play = new Play();
		play.Title();
		// Button 98 plays sound 19 and rewrites the title, the captions and the item names, so
		// item 10 becomes Herb.
		string screen = play.Run("button 98");
		Assert.Contains("plays SeSoundList19", screen);
		AssertEnglishTitle(play);
		Assert.Equal("Storage", play.Text("Canvas/SophieShop/StorageButton/textButton"));
		Assert.Equal("Go Home", play.Text("Canvas/FloorSelect/GoHomeButton/textGoHomeBtn"));
		Assert.Equal("Herb", play.Host.Game.ADItemListData(10, 1));
		// Quitting before the restart lets the next start open in English.
		play.Run("quit");

		play.Restart();
		play.Title();
		AssertEnglishTitle(play);
		Assert.Equal("Storage", play.Text("Canvas/SophieShop/StorageButton/textButton"));
		Assert.Empty(play.Host.Errors);
	}

	// A game saved in English never loaded the Japanese name lists: after the switch the storage shows Japanese names.
	[Fact]
	public void JapaneseOnAGameSavedInEnglishShowsJapaneseNames()
	{
		using var play = SavedInEnglish();
		AssertEnglishTitle(play);

		// Button 97 switches back to Japanese; the storage, read 30 frames after it is opened,
		// must show only Japanese item names, item 56 among them.
		play.Run("button 97");
		AssertJapaneseTitle(play);
		Assert.Equal("倉庫", play.Text("Canvas/SophieShop/StorageButton/textButton"));
		Assert.Equal("ブルースライム", play.Host.Game.ADMonsterListData(1, 0));
		play.Shop();
		play.Run("button 7");
		play.Run("frames 30");
		var names = Resource("itemname-jpn");
		var shown = StorageNames(play);
		Assert.Contains(names[56], shown);
		Assert.All(shown, t => Assert.Contains(t, names.Skip(1)));
		Assert.Empty(play.Host.Errors);

		play.Restart();
		play.Title();
		AssertJapaneseTitle(play);
	}

	[Fact]
	public void QuitPlaysTheClosingSoundAndEndsTheHostSomeFramesLater()
	{
		using var play = new Play();
		play.Title();
		// Quit plays sound 13, but the host keeps running until the frames pass.
		Assert.Contains("plays SeSoundList13", play.Run("button 3"));
		Assert.False(play.Host.Quit);
		Assert.Contains("the application quit", play.Run("frames 30"));
		Assert.True(play.Host.Quit);
		Assert.Empty(play.Host.Errors);
	}

	[Fact]
	public void WebsiteOpensTheBlogAndTheTitleStays()
	{
		using var play = new Play();
		play.Title();
		// Button 86 hands a page address to the host to open, and five frames later the title is
		// unchanged.
		Assert.Contains("open URL http://author-blog.example/blog-entry-66.html", play.Run("button 86"));
		play.Run("frames 5");
		AssertJapaneseTitle(play);
		Assert.Empty(play.Host.Errors);
	}
}
