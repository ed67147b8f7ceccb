namespace HelperLibrary.Models.Interfaces;

public interface IWorkTaskItemModel
{
    int Id { get; set; }
    WorkItemModel WorkItem { get; set; }
    int WorkTaskId { get; set; }
}
