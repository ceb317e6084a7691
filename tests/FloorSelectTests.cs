/*
 * Checks the floor select screen: node labels and colours, scrolling by the arrow buttons or by
 * dragging a held node, choosing a floor by press and release, and the go and home buttons. Most
 * tests compare two readings, the list's local y offset and the selected floor text, with 60 px of
 * list per floor. A floor opens only when the floor below is cleared, while floor 1 is always
 * open.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class FloorSelectTests
{
	const string Select = "Canvas/FloorSelect/SelectButton/textFloorNoButton";
	static string Node(int n) => "Canvas/FloorSelect/FloorScroll/floorNode" + n;
	/// <summary>
	/// This is the list's scroll offset, saved as FloorScrY on the way home.
	/// </summary>
	static float ListY(Play play) => play.Get<GameObject>("FloorScr").transform.localPosition.y;

	// Presses and releases floor node n (0..7).
	static void Choose(Play play, int n) { play.Run("button " + (50 + n)); play.Run("button " + (60 + n)); }

	[Fact]
	public void EnteringFromTheShopShowsTheFloorListTheSelectedFloorAndTheTower()
	{
		using var play = new Play();
		play.Shop();
		// Written into the live CompleteFloor array before entering, so the list is built with
		// floor 2 shown as cleared.
		play.Get<int[]>("CompleteFloor")[2] = 1;   // floor 2 cleared
		play.Run("button 5");
		play.Until(() => play.At(4, 1));

		// At the list's starting offset nodes 0 to 2 lie past floor 1, so they have no label and a
		// hidden image, while nodes 3 to 7 show floors 1 to 5.
		for (int n = 0; n <= 2; n++)
		{
			Assert.Equal("", play.Text(Node(n) + "/textButton"));
			Assert.False(Player.Host.Existing(Node(n)).GetComponent<Image>().enabled);
		}
		for (int n = 3; n <= 7; n++) Assert.Equal("フロア " + (n - 2), play.Text(Node(n) + "/textButton"));
		Assert.Equal("フロア 1", play.Text(Select));
		Assert.Equal("挑戦するフロアを\n選んでください。", play.Text("Canvas/FloorSelect/SelectFloorMessage/textFloorSelectMess"));
		Assert.Equal("お店に戻る", play.Text("Canvas/FloorSelect/GoHomeButton/textGoHomeBtn"));

		Color TextColor(int n) => Player.Host.Existing(Node(n) + "/textButton").GetComponent<Text>().color;
		Assert.Equal(new Color32(247, 255, 199, 255), TextColor(3));   // floor 1, selected
		Assert.Equal(new Color32(65, 206, 41, 255), TextColor(4));     // floor 2, cleared
		Assert.Equal(new Color32(0, 111, 48, 255), Player.Host.Existing(Node(4)).GetComponent<Image>().color);
		Assert.Equal(new Color32(128, 128, 128, 255), TextColor(5));   // floor 3, not cleared

		// All eight tower parts exist and the tower backdrop is drawn.
		for (int p = 0; p <= 7; p++) Assert.NotNull(Player.Host.Existing("TowerMap/TowerOfMevius/TowerObject/FloorParts" + p));
		Assert.True(Player.Host.Existing("TowerMap/TowerOfMevius/TowerBack").renderer.enabled);
		Assert.Empty(play.Host.Errors);
	}

	[Fact]
	public void ArrowsScrollTheListAndPressingAndReleasingANodeChoosesItsFloor()
	{
		using var play = new Play();
		play.FloorSelect();
		// Five frames of scrolling take the list to -150 and the selection to floor 4. Three
		// frames the other way, with 90 and 92, land at -60 and floor 2.
		play.Run("button 89");
		play.Run("frames 5");
		play.Run("button 91");
		Assert.Equal(-150f, ListY(play));
		Assert.Equal("フロア 4", play.Text(Select));
		play.Run("button 90");
		play.Run("frames 3");
		play.Run("button 92");
		Assert.Equal(-60f, ListY(play));
		Assert.Equal("フロア 2", play.Text(Select));

		Assert.Equal("フロア 3", play.Text(Node(5) + "/textButton"));
		// Choosing node 5, labelled floor 3, selects that floor.
		Choose(play, 5);
		Assert.Equal("フロア 3", play.Text(Select));

		// on to floor 10: each node shows the floor at its height, 60 px a floor, floor 10 at the list's zero
		play.Run("button 89");
		play.Run("frames 16");
		play.Run("button 91");
		Assert.Equal(-540f, ListY(play));
		Assert.Equal("フロア 11", play.Text(Select));   // the chosen floor keeps its place, one above the zero
		for (int n = 0; n <= 7; n++)
			Assert.Equal("フロア " + (10 + (Player.Host.Existing(Node(n)).transform.localPosition.y + ListY(play)) / 60), play.Text(Node(n) + "/textButton"));
		Assert.True(play.At(4, 1));
		Assert.Empty(play.Host.Errors);
	}

	[Fact]
	public void DraggingAHeldNodeMovesTheListAndTheSelectedFloor()
	{
		using var play = new Play();
		play.FloorSelect();
		// The drag starts at y 300. Moving to 150 while node 3 is held scrolls the list by the
		// same 150 px.
		play.Run("mouse 100 300");
		play.Run("button 53");          // hold the node of floor 1
		play.Run("frames 2");
		play.Run("mouse 100 150");
		play.Run("frames 3");
		Assert.Equal(-150f, ListY(play));
		Assert.Equal("フロア 4", play.Text(Select));
		play.Run("button 63");          // let go: the list stays, the held node's floor is chosen
		Assert.Equal(-150f, ListY(play));
		Assert.Equal("フロア 1", play.Text(Select));
		Assert.Empty(play.Host.Errors);
	}

	[Fact]
	public void GoingToAFloorWhoseFloorBelowIsClearedLoadsIt()
	{
		using var play = new Play();
		play.Shop();
		play.Get<int[]>("CompleteFloor")[2] = 1;   // floor 2 cleared
		play.Run("button 5");
		play.Until(() => play.At(4, 1));
		// Node 5 is floor 3, which is open because floor 2 is cleared. Button 12 plays
		// SeSoundList9 and loads it.
		Choose(play, 5);
		Assert.Contains("SeSoundList9", play.Run("button 12"));
		play.Until(() => play.At(2, 1));
		Assert.Equal("フロア 3", play.Text("Canvas/TowerMap/TextBox/FloorNo/textNowFloorNo"));
		Assert.Equal(3, play.Get<int>("NowFloor"));
		Assert.Empty(play.Host.Errors);
	}

	[Fact]
	public void AFloorNotYetOpenIsRefusedAndFloorOneIsAlwaysOpen()
	{
		using var play = new Play();
		play.FloorSelect();
		// Node 4 is floor 2, not open on a fresh store. Button 12 plays SeSoundList16, and 30
		// frames later the screen and selection are unchanged.
		Choose(play, 4);
		Assert.Equal("フロア 2", play.Text(Select));
		Assert.Contains("SeSoundList16", play.Run("button 12"));
		play.Run("frames 30");
		Assert.True(play.At(4, 1));
		Assert.Equal("フロア 2", play.Text(Select));

		Choose(play, 3);
		play.Run("button 12");
		play.Until(() => play.At(2, 1));
		Assert.Equal("フロア 1", play.Text("Canvas/TowerMap/TextBox/FloorNo/textNowFloorNo"));
		Assert.Empty(play.Host.Errors);
	}

	[Fact]
	public void GoingHomeReturnsToTheShopAndKeepsTheListPosition()
	{
		using var play = new Play();
		play.FloorSelect();
		play.Run("button 89");
		play.Run("frames 5");
		play.Run("button 91");
		// Button 11 returns to the shop, saves the list offset of -150 as FloorScrY, and empties
		// the select text.
		Assert.Contains("SeSoundList28", play.Run("button 11"));
		play.Until(() => play.At(3, 1));
		Assert.Equal("ソフィーのお店", play.Text("Canvas/SophieShop/SceneTitle/textSceneTitle"));
		Assert.Equal("", play.Text(Select));
		Assert.Equal(-150f, PlayerPrefs.GetFloat("FloorScrY"));
		Assert.Empty(play.Host.Errors);
	}
}
