// The host: builds each scene in code, runs the player loop, taps and shoots.
using System.Linq;
using UnityEngine;

/// <summary>
/// Each builder begins by resetting the static engine, so only one scene exists at a time and
/// objects from an earlier builder are gone from Engine.scene.
/// </summary>
public static class Program {
	static Transform prefabs;

	// Loads an empty scene; prefabs wait under an inactive holder.
	static void Begin (string title) {
		// Reset leaves Time.timeScale and static fields, such as slMapControl's and the Instance
		// fields, as the previous scene set them.
		Engine.Reset ();
		Engine.Print ("== " + title);
		prefabs = new GameObject ("prefabs").transform;
		// Children of an inactive object are inactive in hierarchy, so the engine never wakes or
		// updates the originals and FindObjectsOfType skips them; Instantiate puts each copy at
		// the top of the scene, active.
		prefabs.gameObject.SetActive (false);
	}

	static GameObject Prefab (string name, params System.Type[] types) {
		var g = new GameObject (name, types);
		g.transform.parent = prefabs;
		return g;
	}

	public static void Run (float seconds) {
		// With the 0.01 offset no t lands on seconds itself: Run (1) makes 10 frames of 0.1 s, Run
		// (0.5f) makes 5 and Run (2.1f) makes 21.
		for (float t = 0.01f; t < seconds; t += 0.1f) Engine.Frame (0.1f);
	}

	public static MenuControl Menu () {
		Begin ("menu");
		Time.timeScale = 0;
		var menu = new GameObject ("menu", typeof (MenuControl)).GetComponent<MenuControl> ();
		// With timeScale 0 this frame wakes and starts the menu but adds nothing to Time.time.
		Engine.Frame (0.1f);
		return menu;
	}

	static GameObject Enemy<T> (string name, float speed, GameObject[] items) where T : EnemyControl {
		var g = Prefab (name, typeof (Animator), typeof (T));
		// dynamic binds these field names on T at run time, and a type lacking one throws here.
		dynamic e = g.GetComponent<T> ();
		// _ani is the prefab's own Animator, which Instantiate remaps to each copy's own; items
		// and EffDie lie outside the prefab, so all copies share them.
		e._ani = g.GetComponent<Animator> ();
		e.speed = speed;
		e.score = 10;
		e.item = items;
		e.EffDie = Prefab ("effect");
		return g;
	}

	public static GameMangerControl Game () {
		Begin ("game");
		slMapControl.modePlay = 1;
		slMapControl.countEnemyOri = 3;
		slMapControl.modeBoss = 1;
		// No frame runs here, so Awake, and with it AudioControl.Instance and
		// ChangeScore.Instance, waits for the caller's first frame.
		var game = new GameObject ("game", typeof (AudioSource), typeof (AudioControl), typeof (ChangeScore), typeof (GameMangerControl));
		var audio = game.GetComponent<AudioControl> ();
		audio._audio = game.GetComponent<AudioSource> ();
		audio.clips = new [] { new AudioClip { name = "enemydie" }, new AudioClip { name = "enemy_fire" } };
		var gm = game.GetComponent<GameMangerControl> ();
		gm.Boss = Prefab ("boss", typeof (Animator), typeof (BosControl));
		gm.Boss.GetComponent<BosControl> ()._ani = gm.Boss.GetComponent<Animator> ();
		gm._bosshp = new GameObject ("boss hp", typeof (ChangeBarHpBoss)).GetComponent<ChangeBarHpBoss> ();
		gm._bosshp.gameObject.SetActive (false);
		var items = new [] { Prefab ("item0"), Prefab ("item1"), Prefab ("item2") };
		var gunner = Enemy<Enemy3Control> ("gunner", -2, items).GetComponent<Enemy3Control> ();
		gunner._bullet = Prefab ("bullet");
		gunner._render = gunner.gameObject.AddComponent<MeshRenderer> ();
		gunner.PosAtAttack = gunner.transform;
		var sp = new GameObject ("spawner", typeof (spawnEnemy)).GetComponent<spawnEnemy> ();
		sp.transform.position = new Vector3 (9, 0, 0);
		// Spawner coroutine i spawns enemy [i] every TimeDelay [i] seconds, so the two arrays must
		// match in order.
		sp.enemy = new [] { Enemy<Enemy1Control> ("flier", 3, items), gunner.gameObject,
			Enemy<Enemy4Control> ("walker", -3, items), Enemy<EnemyDiskControl> ("disk", 3, items) };
		sp.TimeDelay = new [] { 1f, 1.5f, 2f, 2.5f };
		gm._sp = new [] { sp };
		return gm;
	}

	static T[] Profiles<T> (string list) where T : new () => Enumerable.Range (1, 3).Select (i => {
		dynamic o = new T ();
		// List "a" gives packages com.example.a1, a2 and a3, and each sprite is named after its
		// package.
		o._package = "com.example." + list + i;
		o._sprite = new Sprite { name = o._package };
		return (T)o;
	}).ToArray ();

	static dynamic List<T> (Vector2 view) where T : MonoBehaviour {
		dynamic l = new GameObject (typeof (T).Name, typeof (RectTransform), typeof (T)).GetComponent<T> ();
		l._rect = l.transform;
		l._rect.sizeDelta = view;
		l._rectContent = (RectTransform)new GameObject ("content", typeof (RectTransform)).transform;
		l.sizeObj = new Vector2 (100, 100);
		l.distanceObj = new Vector2 (20, 20);
		return l;
	}

	public static itemMoreGame[] MoreGames () {
		Begin ("more games");
		var more = Prefab ("item", typeof (RectTransform), typeof (UnityEngine.UI.Image), typeof (Animator), typeof (itemMoreGame));
		var item = more.GetComponent<itemMoreGame> ();
		item._rect = (RectTransform)more.transform;
		item._img = more.GetComponent<UnityEngine.UI.Image> ();
		item._ani = more.GetComponent<Animator> ();
		var one = new GameObject ("Type3Control", typeof (Type3Control)).GetComponent<Type3Control> ();
		one.sizeObj = new Vector2 (80, 80);
		one.PosObj = new Vector2 (0, -50);
		one.ObjProfile = Profiles<Obj2> ("c");
		var vertical = List<Type1Control> (new Vector2 (300, 500));
		vertical.ObjProfile = Profiles<Obj> ("a");
		var horizontal = List<Type2Control> (new Vector2 (500, 200));
		horizontal.ObjProfile = Profiles<Obj1> ("b");
		one.ObjMore = vertical.ObjMore = horizontal.ObjMore = more;
		Engine.Frame (0.1f);
		// This runs after one frame and returns the items in scene order, which is the order of
		// creation; the inactive prefab is left out.
		return Object.FindObjectsOfType<itemMoreGame> ();
	}

	/// <summary>
	/// Item (2, "shield", 10) gets levels 10 to 19.
	/// </summary>
	static InvBaseItem Item (int id, string name, int min) => new InvBaseItem { id = id, name = name, minItemLevel = min, maxItemLevel = min + 9 };

	public static EquipRandomItem Equip () {
		Begin ("equip");
		var db = new GameObject ("database", typeof (InvDatabase)).GetComponent<InvDatabase> ();
		db.items.AddRange (new [] { Item (1, "sword", 1), Item (2, "shield", 10), Item (3, "helmet", 30) });
		var player = new GameObject ("player", typeof (EquipItems));
		player.GetComponent<EquipItems> ().itemIDs = new [] { 1, 3, 99 };
		var button = new GameObject ("button", typeof (EquipRandomItem)).GetComponent<EquipRandomItem> ();
		Engine.Frame (0.1f);
		// This is read only after the frame, because the player is built without an InvEquipment.
		button.equipment = player.GetComponent<InvEquipment> ();
		return button;
	}

	static void Main () {
		var menu = Menu ();
		menu.Play ();
		menu.RAte ();

		var gm = Game ();
		for (int s = 1; s <= 8; s++) {
			Run (1);
			var live = Object.FindObjectsOfType<EnemyControl> ();
			// Enemies past x = -10 get the message Unity sends a script when its renderer leaves
			// every camera.
			foreach (var e in live.Where (e => e.transform.position.x < -10)) e.gameObject.SendMessage ("OnBecameInvisible");
			// Then one enemy still in range is shot each second.
			live.FirstOrDefault (e => e.transform.position.x >= -10)?.hit ();
			// Only root objects are listed, so the inactive prefab holder and its originals do not
			// appear.
			var shown = Engine.scene.Where (g => g.activeInHierarchy && g.transform.parent == null);
			Engine.Print ($"score {ChangeScore.Instance.score}, kills {gm.countEnemy}: " + string.Join (" ", shown.Select (g => g.name + g.transform.position)));
		}

		var list = MoreGames ();
		foreach (var i in list) Engine.Print (i._img.sprite.name + " at " + i.transform.localPosition);
		Run (2);
		list [0].ClickMe ();
		list [1].ClickMe ();

		var button = Equip ();
		button.gameObject.SendMessage ("OnClick");
		button.gameObject.SendMessage ("OnClick");
	}
}
