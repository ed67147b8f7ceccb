/*
 * Records one answered checklist item: the item itself, its result text and an attached corrective
 * action object.
 */
namespace HelperLibrary.Models;

public class CompletedCheckListItemModel
{
    public int Id { get; set; }
    public CheckListItemModel CheckListItem { get; set; }
    public string Result { get; set; }
    public ChecklistCorrectiveAction CorrectiveAction { get; set; }
}
