/*
 * Checks what entering floor 1 sets up. The key, the goal door, each of the five monsters and the
 * first trap stand on walkable cells, and at least one pick-up under FloorItems moves or turns
 * within 300 frames.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class FloorTests
{
	/// <summary>
	/// A cell is walkable when TowerFloorGridObjData holds 1. A position maps to cells of 200
	/// units, so x 450 lands in column 2.
	/// </summary>
	static bool Walkable(Play play, Vector3 p) =>
		play.Get<int[,]>("TowerFloorGridObjData")[Mathf.FloorToInt(p.x) / 200, Mathf.FloorToInt(p.z) / 200] == 1;

	[Fact]
	public void EnteringFloorOnePlacesKeyDoorMonstersTrapsAndMovingPickUps()
	{
		using var play = new Play();
		play.Floor();
		Assert.True(Walkable(play, play.Get<GameObject>("FloorKeyPos").transform.position));
		Assert.True(play.Get<GameObject>("FloorKeyPos").renderer.enabled);
		Assert.True(Walkable(play, play.Get<GameObject>("GoalDoor1Pos").transform.position));
		Assert.True(play.Get<GameObject>("GoalDoor1Pos").renderer.enabled);
		int monsters = play.Get<int>("MonsterFloorMax");
		Assert.Equal(5, monsters);
		var monsterPos = play.Get<GameObject[]>("MonsterPos");
		// Monster slots are counted from 1, so slots 1 to MonsterFloorMax are checked and slot 0
		// is not.
		for (int m = 1; m <= monsters; m++) Assert.True(Walkable(play, monsterPos[m].transform.position), "monster " + m);
		var traps = play.Get<GameObject[]>("TowerTrapObj");
		Assert.True(play.Get<int>("TowerTrapMax") >= 0);
		Assert.Equal("floortrap00", traps[0].name);
		Assert.True(Walkable(play, traps[0].transform.position));

		var items = Player.Host.Existing("TowerMap/CreateFloor/FloorItems").transform.Cast<Transform>().ToList();
		Assert.NotEmpty(items);
		var before = items.Select(t => (t.position, t.eulerAngles)).ToList();
		play.Run("frames 300");
		// Passes when at least one item's position and rotation pair matches none of the starting
		// pairs.
		Assert.Contains(items.Select(t => (t.position, t.eulerAngles)), now => !before.Contains(now));
		Assert.Empty(play.Host.Errors);
	}
}
