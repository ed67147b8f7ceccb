/*
 * Links one work item to a task through the task's id.
 */
using System.ComponentModel.DataAnnotations;
using HelperLibrary.Models.Interfaces;

namespace HelperLibrary.Models;
public class WorkTaskItemModel : IWorkTaskItemModel
{
    public int Id { get; set; }

    public WorkItemModel WorkItem{ get; set; }

    public int WorkTaskId { get; set; }
}
