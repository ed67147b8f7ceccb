/*
 * Maps string keys to inventory items, each with a numeric id and a name. The lower-case property
 * names are matched by name on deserialization.
 */
using System.Collections.Generic;

namespace HelperLibrary.Models.checkfront
{
    public class InventoryItems
    {
        public Dictionary<string, InventoryItem> items { get; set; }
    }
    public class InventoryItem
    {
        public int item_id { get; set; }

        public string name { get; set; }
    }
}
