/*
 * A lookup row for an item type: label, unit, name, description and an archive flag.
 */
namespace HelperLibrary.Models;

public class ItemTypeModel
{
    public int Id { get; set; }
    public string TypeLabel { get; set; }
    public string TypeUnit { get; set; }
    public string TypeName { get; set; }
    public string Description { get; set; }
    public bool Archived { get; set; }
}
