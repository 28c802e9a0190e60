// A small working replacement for NGUI's example inventory classes, as EquipItems uses them.
using System.Collections.Generic;
using UnityEngine;

public class InvBaseItem
{
	public int id, minItemLevel, maxItemLevel;
}

public class InvDatabase : MonoBehaviour
{
	static readonly List<InvDatabase> databases = new List<InvDatabase>();
	public List<InvBaseItem> items = new List<InvBaseItem>();

	void Awake() => databases.Add(this);

	/// <summary>The item with that id from any database in the scene, or null.</summary>
	public static InvBaseItem FindByID(int id)
	{
		databases.RemoveAll(db => !db);
		foreach (InvDatabase db in databases)
		{
			InvBaseItem item = db.items.Find(i => i.id == id);
			if (item != null)
				return item;
		}
		return null;
	}
}

public class InvGameItem
{
	public enum Quality { Ruined, Broken, Worn, Plain, Sound, Fine, Good, Choice, Rare, Exceptional, Heroic, Mythic }

	public readonly int id;
	public readonly InvBaseItem baseItem;
	public Quality quality;
	public int itemLevel;

	public InvGameItem(int id, InvBaseItem baseItem)
	{
		this.id = id;
		this.baseItem = baseItem;
	}
}

public class InvEquipment : MonoBehaviour
{
	public List<InvGameItem> equipped = new List<InvGameItem>();
	public void Equip(InvGameItem item) => equipped.Add(item);
}
