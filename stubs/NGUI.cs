// Stand-in for NGUI: the inventory example's classes, with only the members the scripts call.
using System.Collections.Generic;
using UnityEngine;

public class UISprite : MonoBehaviour { }
public static class NGUITools {
	public static int RandomRange (int min, int max) => Random.Range (min, max + 1);
}
public class InvBaseItem {
	public int id;
	public string name;
	public int minItemLevel, maxItemLevel;
}
public class InvDatabase : MonoBehaviour {
	public static InvDatabase[] list => FindObjectsOfType<InvDatabase> ();
	public List<InvBaseItem> items = new ();
	public static InvBaseItem FindByID (int id) {
		foreach (var db in list) foreach (var item in db.items) if (item.id == id) return item;
		return null;
	}
}
public class InvGameItem {
	public enum Quality { Q0, Q1, Q2, Q3, Q4, Q5, Q6, Q7, Q8, Q9, Q10, Q11 }
	public int id;
	public InvBaseItem baseItem;
	public Quality quality;
	public int itemLevel;
	public InvGameItem (int id, InvBaseItem baseItem) { this.id = id; this.baseItem = baseItem; }
}
public class InvEquipment : MonoBehaviour {
	public List<InvGameItem> equippedItems = new ();
	/// <summary>
	/// This stub appends the item and prints; NGUI's Equip instead fills the item's slot and
	/// returns the item it replaced.
	/// </summary>
	public void Equip (InvGameItem item) {
		equippedItems.Add (item);
		Engine.Print ($"equipped {item.baseItem.name}, quality {item.quality}, level {item.itemLevel}");
	}
}
