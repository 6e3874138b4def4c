using UnityEngine;
using System.Collections.Generic;

[AddComponentMenu("NGUI/Examples/Equip Random Item")]
public class EquipRandomItem : MonoBehaviour
{
	/// <summary>
	/// Equipment on which to equip the item.
	/// </summary>

	public InvEquipment equipment;

	void OnClick ()
	{
		if (equipment == null) return;
		// Only the first database is drawn from; an empty item list ends the click.
		List<InvBaseItem> items = InvDatabase.list[0].items;
		if (items.Count == 0) return;

		// Quality is drawn from 0 to 11, as the integer upper bound is exclusive.
		int max = 12;
		int index = Random.Range(0, items.Count);
		InvBaseItem baseItem = items[index];

		// Create a new game item and equip it
		InvGameItem item = new InvGameItem(index, baseItem);

		// Don't check equipment requirements as we want every input to be equipped
		item.quality = (InvGameItem.Quality)Random.Range(0, max);
		item.itemLevel = NGUITools.RandomRange(baseItem.minItemLevel, baseItem.maxItemLevel);
		equipment.Equip(item);
	}
}
