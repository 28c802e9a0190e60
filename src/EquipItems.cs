using UnityEngine;

/// <summary>
/// This example script equips the character with the items specified on its creation.
/// Equipment happens in Start() because that allows the database to be generated
/// in Awake() first.
/// </summary>

[AddComponentMenu("NGUI/Examples/Equip Items")]
public class EquipItems : MonoBehaviour
{
	public int[] itemIDs;

	void Start ()
	{
		// A null or empty list skips equipping, but the script still removes itself below.
		if (itemIDs != null && itemIDs.Length > 0)
		{
			InvEquipment eq = GetComponent<InvEquipment>();

			if (eq == null)
			{
				eq = gameObject.AddComponent<InvEquipment>();
			}

			const int highestQualityValue = 12;

			for (int i = 0, imax = itemIDs.Length; i < imax; ++i)
			{
				int id = itemIDs[i];

				InvBaseItem baseItem = InvDatabase.FindByID(id);

				if (baseItem != null)
				{
					InvGameItem item = new InvGameItem(id, baseItem);

					// Integer Random.Range excludes its maximum, so quality is 0 to 11 and never
					// 12.
					item.quality = (InvGameItem.Quality)Random.Range(0, highestQualityValue);
					item.itemLevel = NGUITools.RandomRange(baseItem.minItemLevel, baseItem.maxItemLevel);

					eq.Equip(item);
				}
				else
				{
					Debug.LogWarning("Can't resolve the item ID of " + id);
				}
			}
		}

		// Runs once: the component destroys itself after Start, whether or not anything was
		// equipped.
		Object.Destroy(this);
	}
}
