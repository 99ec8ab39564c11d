// Small replacement for the inventory of the NGUI add-on, as EquipItems uses it: databases of base
// items in the scene, game items made from them, and the equipment that keeps what is equipped.
using System.Collections.Generic;
using UnityEngine;

public class InvBaseItem
{
    public int id;
    public string name;
    public int minItemLevel = 1;
    public int maxItemLevel = 1;
}

public class InvGameItem
{
    public enum Quality { Scrap, Poor, Plain, Fair, Good, Fine, Great, Rare, Superb, Heroic, Mythic, Unique }

    public int id;
    public InvBaseItem baseItem;
    public Quality quality;
    public int itemLevel;

    public InvGameItem(int id, InvBaseItem baseItem)
    {
        this.id = id;
        this.baseItem = baseItem;
    }
}

public class InvDatabase : MonoBehaviour
{
    static List<InvDatabase> databases = new List<InvDatabase>();

    public List<InvBaseItem> items = new List<InvBaseItem>();

    void Awake() { databases.Add(this); }

    // Looks through every database in the scene.
    public static InvBaseItem FindByID(int id)
    {
        databases.RemoveAll(db => !db);
        foreach (InvDatabase db in databases)
        {
            InvBaseItem item = db.items.Find(i => i.id == id);
            if (item != null) return item;
        }
        return null;
    }
}

public class InvEquipment : MonoBehaviour
{
    public List<InvGameItem> equippedItems = new List<InvGameItem>();

    public void Equip(InvGameItem item) { equippedItems.Add(item); }
}
