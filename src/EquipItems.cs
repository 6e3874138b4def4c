using UnityEngine;

[AddComponentMenu("NGUI/Examples/Equip Items")]
public class EquipItems : MonoBehaviour
{
	/// <summary>
	/// Item IDs we want to equip.
	/// </summary>

	public int[] itemIDs;

	void Start ()
	{
		// Mass-equip some items
		if (itemIDs != null && itemIDs.Length > 0)
		{
			InvEquipment eq = GetComponent<InvEquipment>();
			// Adds the equipment component when it is absent.
			if (eq == null) eq = gameObject.AddComponent<InvEquipment>();
			// Quality is drawn from 0 to 11, as the integer upper bound is exclusive.
			int max = 12;

			for (int i = 0, imax = itemIDs.Length; i < imax; ++i)
			{
				int id = itemIDs[i];
				// Unknown IDs are logged and skipped; the remaining items are still equipped.
				InvBaseItem baseItem = InvDatabase.FindByID(id);

				if (baseItem != null)
				{
					// Create a new game item and equip it
					InvGameItem item = new InvGameItem(id, baseItem);

					// Don't check equipment requirements as we want every input to be equipped
					item.quality = (InvGameItem.Quality)Random.Range(0, max);
					item.itemLevel = NGUITools.RandomRange(baseItem.minItemLevel, baseItem.maxItemLevel);
					eq.Equip(item);
				}
				else Debug.LogWarning("Can't resolve the item ID of " + id);
			}
		}

		// This script is no longer needed and we'd rather save memory than keep it around
		// It can always be re-added later when needed
		Destroy(this);
	}
}
