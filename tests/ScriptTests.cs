/*
 * Checks each example script in the scene Program builds for it, reading results from the engine's
 * printed log, its scene list and component fields. Every test begins with a Program builder,
 * which resets the static engine, so no objects, log lines or timers carry over, though
 * Time.timeScale and static fields do. Enemy (k) isolates one enemy copy, while Logged and Count
 * query the log and the active objects.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static UnityEngine.Engine;

// The engine's scene is static: one test at a time, each on a scene the example builds.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

public class ScriptTests {
	/// <summary>
	/// This is the printed line for opening a store page, up to the package suffix that each test
	/// appends.
	/// </summary>
	const string Store = "open https://play.google.com/store/apps/details?id=com.example.";
	static GameMangerControl gm;

	// The game scene, spawner off, with a started copy of enemy k at (5, 0).
	static EnemyControl Enemy (int k) {
		gm = Program.Game ();
		gm._sp [0].gameObject.SetActive (false);
		var e = (GameObject)Object.Instantiate (gm._sp [0].enemy [k], new Vector3 (5, 0, 0), Quaternion.identity);
		// Instantiate already woke the copy; this frame wakes the game object, setting the
		// Instance fields, and starts the copy.
		Frame (0.1f);
		return e.GetComponent<EnemyControl> ();
	}

	static bool Logged (string start) => log.Any (l => l.StartsWith (start));
	/// <summary>
	/// Only active objects count, so the prefab originals under the inactive holder do not.
	/// </summary>
	static int Count (string name) => scene.Count (g => g.name == name && g.activeInHierarchy);

	[Fact]
	public void Menu () {
		var menu = Program.Menu ();
		// Program.Menu set timeScale to 0 before its frame, so this checks that the menu put it
		// back.
		Assert.Equal (1, Time.timeScale);
		menu.Play ();
		menu.RAte ();
		Assert.Equal (new [] { "== menu", "banner shown at 2", "load level slamap", "banner hidden", Store + "arcadegame" }, log);
	}

	[Fact]
	public void FlierDriftsLeftAndTurnsAtTop () {
		var e = Enemy (0);
		Assert.Matches ("flier plays enemy[12]$", log.Last ());
		e.transform.position = new Vector3 (5, 4.5f, 0);
		Program.Run (1);
		Assert.True (e.transform.position.x < 5 && e.transform.position.y < 4.5f);
	}

	[Fact]
	public void GunnerWalksOnGroundAndFiresOnlyWhileVisible () {
		var e = (Enemy3Control)Enemy (1);
		Assert.Matches ("gunner plays enemygroundgun[12]$", log.Last ());
		e._render.isVisible = false;
		Program.Run (4);
		Assert.False (Logged ("sound enemy_fire"));
		e._render.isVisible = true;
		Program.Run (2.1f);
		Assert.True (Logged ("sound enemy_fire") && Count ("bullet") > 0);
		// The copy has run 62 frames of 0.1 s (1 + 40 + 21), so x went from 5 to -7.4 at 2 units a
		// second.
		Assert.Equal ("(-7.4, -4)", e.transform.position.ToString ());
	}

	[Fact]
	public void WalkerWalksOnGround () {
		var e = Enemy (2);
		Program.Run (1);
		// log [0] is the "== game" header.
		Assert.Equal ("walker plays enemyground", log [1]);
		// Eleven frames, 1.1 s in all, at 3 units a second take x from 5 to 1.7.
		Assert.Equal ("(1.7, -4)", e.transform.position.ToString ());
	}

	[Fact]
	public void DiskFliesLeftAndReaims () {
		var e = Enemy (3);
		Assert.Matches ("disk plays enemydisk[12]$", log.Last ());
		// Each step is the copy's movement over one frame, so more than one distinct step shows
		// that its direction changed.
		var steps = Enumerable.Range (0, 60).Select (_ => {
			var p = e.transform.position;
			Frame (0.1f);
			return e.transform.position - p;
		}).ToList ();
		Assert.True (steps.All (d => d.x < 0) && steps.Select (d => d.ToString ()).Distinct ().Count () > 1);
	}

	[Fact]
	public void ShotEnemyScoresDiesAtFrameEndAndCounts () {
		var e = Enemy (2);
		e.hit ();
		// Destroy only queues the object, so it stays in the scene until the next frame ends.
		Assert.True (scene.Contains (e.gameObject) && Logged ("sound enemydie") && Count ("effect") == 1);
		Frame (0.1f);
		Assert.DoesNotContain (e.gameObject, scene);
		Assert.Equal (10, ChangeScore.Instance.score);
		Assert.Equal (1, gm.countEnemy);
	}

	[Fact]
	public void HitDropsOneInSixAndRareItemsOnlyInModeOne () {
		var e = Enemy (2);
		slMapControl.modePlay = 0;
		// No frame runs between hits, so the queued Destroy never happens and the same enemy is
		// hit 3000 times; one drop in six would give 500 item0 copies.
		for (int i = 0; i < 3000; i++) e.hit ();
		Assert.InRange (Count ("item0"), 350, 650);
		Assert.Equal (0, Count ("item1") + Count ("item2"));
		slMapControl.modePlay = 1;
		for (int i = 0; i < 3000; i++) e.hit ();
		Assert.NotEqual (0, Count ("item1") + Count ("item2"));
	}

	[Fact]
	public void EnemyLeavingScreenIsGone () {
		var e = Enemy (0);
		e.gameObject.SendMessage ("OnBecameInvisible");
		Frame (0.1f);
		Assert.DoesNotContain (e.gameObject, scene);
	}

	[Fact]
	public void BossComesOnceAndSpawningSlows () {
		gm = Program.Game ();
		// Five frames reach t = 0.5, before the first spawns are due at 1.1 s.
		Program.Run (0.5f);
		gm.CheckList ();
		gm.CheckList ();
		Assert.False (gm._bosshp.gameObject.activeSelf);
		gm.CheckList ();
		gm.CheckList ();
		Program.Run (5);
		Assert.True (gm._bosshp.gameObject.activeSelf);
		Assert.Single (log, "boss plays boss1");
		Assert.Equal (new [] { 5f, 5.5f, 6f, 6.5f }, gm._sp [0].TimeDelay);
		// The first flier comes at 1.1 s, and its next wait reads the raised 5 s delay, which
		// falls due after the run ends at 5.5 s.
		Assert.Single (log, l => l.StartsWith ("flier"));
	}

	[Fact]
	public void MoreGamesLists () {
		var items = Program.MoreGames ();
		Assert.Equal (440, Object.FindObjectsOfType<Type1Control> () [0]._rectContent.sizeDelta.y);
		Assert.Equal (440, Object.FindObjectsOfType<Type2Control> () [0]._rectContent.sizeDelta.x);
		Assert.Equal ("(0, -50) (150, -340) (150, -220) (150, -100) (340, -100) (220, -100) (100, -100)", string.Join (" ", items.Select (i => i.transform.localPosition)));
		// Items 0, 3 and 6 open their groups: the single item sits under Type3Control, and list
		// items sit under their content objects.
		Assert.Equal (new [] { "Type3Control", "content", "content" }, items.Where ((_, i) => i % 3 == 0).Select (i => i.transform.parent.gameObject.name));
		Assert.StartsWith ("com.example.c", items [0]._img.sprite.name);
	}

	[Fact]
	public void ItemRingsLaterAndOpensItsOwnPage () {
		var items = Program.MoreGames ();
		Assert.Equal (new Vector2 (100, 100), items [1]._rect.sizeDelta);
		Program.Run (0.6f);
		Assert.Equal (7, log.Count (l => l == "item plays idle"));
		Assert.False (Logged ("item plays rung"));
		Program.Run (1.5f);
		Assert.Equal (7, log.Count (l => l == "item plays rung"));
		items [1].ClickMe ();
		items [4].ClickMe ();
		Assert.Equal (new [] { Store + "a1", Store + "b1" }, log.TakeLast (2));
	}

	[Fact]
	public void EquipItemsEquipsKnownIdsWarnsUnknownAndRemovesItself () {
		var eq = Program.Equip ().equipment;
		Assert.Equal (new [] { "sword", "helmet" }, eq.equippedItems.Select (i => i.baseItem.name));
		Assert.All (eq.equippedItems, i => Assert.InRange (i.itemLevel, i.baseItem.minItemLevel, i.baseItem.maxItemLevel));
		Assert.Contains ("warning: Can't resolve the item ID of 99", log);
		Assert.Null (eq.GetComponent<EquipItems> ());
	}

	[Fact]
	public void EquipItemsReusesEquipment () {
		Program.Equip ();
		var g = new GameObject ("other", typeof (InvEquipment), typeof (EquipItems));
		g.GetComponent<EquipItems> ().itemIDs = new [] { 2 };
		Frame (0.1f);
		Assert.Single (g.GetComponent<InvEquipment> ().equippedItems);
	}

	[Fact]
	public void TapEquipsRandomItemUnlessNoEquipmentOrItems () {
		var button = Program.Equip ();
		var eq = button.equipment;
		button.gameObject.SendMessage ("OnClick");
		// Index 2 is the tap's item, because EquipItems added the first two.
		Assert.Contains (eq.equippedItems [2].baseItem, InvDatabase.list [0].items);
		button.equipment = null;
		button.gameObject.SendMessage ("OnClick");
		button.equipment = eq;
		InvDatabase.list [0].items.Clear ();
		button.gameObject.SendMessage ("OnClick");
		// Neither the tap without equipment nor the tap with an empty database added an item.
		Assert.Equal (3, eq.equippedItems.Count);
	}
}
