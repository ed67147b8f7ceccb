using System.Collections.Generic;

namespace HelperLibrary.Models;

/// <summary>
/// The items a vehicle checklist asks about.
/// </summary>
public class CheckListModel
{
    public List<CheckListItemModel> CheckListItems { get; set; }
}
