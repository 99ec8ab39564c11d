using UnityEngine;

/// <summary>
/// Sample script showing how an inventory can be constructed, item added, and then the visual equipment updated.
/// </summary>

[AddComponentMenu("NGUI/Examples/Equip Items")]
public class EquipItems : MonoBehaviour
{
	public int[] itemIDs;

	void Start ()
	{
		if (itemIDs != null && itemIDs.Length > 0)
		{
			InvEquipment equipment = GetComponent<InvEquipment>();
			if (equipment == null) equipment = gameObject.AddComponent<InvEquipment>();

			// IDs that are not found are logged and skipped; the others are still equipped.
			for (int i = 0, imax = itemIDs.Length; i < imax; ++i)
			{
				int itemID = itemIDs[i];
				InvBaseItem bi = InvDatabase.FindByID(itemID);

				if (bi != null)
				{
					InvGameItem gi = new InvGameItem(itemID, bi);
					// Quality is drawn from 0 to 11, since the upper bound of Random.Range with ints
					// is excluded.
					gi.quality = (InvGameItem.Quality)Random.Range(0, 12);
					gi.itemLevel = NGUITools.RandomRange(bi.minItemLevel, bi.maxItemLevel);
					equipment.Equip(gi);
				}
				else Debug.LogWarning("Can't resolve the item ID of " + itemID);
			}
		}
		// Removes only this component after the one-time setup; the equipment stays.
		Destroy(this);
	}
}
