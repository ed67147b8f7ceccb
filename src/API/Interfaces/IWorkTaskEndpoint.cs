/*
 * Declares awaitable work task operations: listing, creating, editing, lookup by id, default and
 * unassigned work items for a task id, and billing units.
 */
using HelperLibrary.Models;

namespace HelperLibrary.API.Interfaces;

public interface IWorkTaskEndpoint
{
    Task<List<WorkTaskModel>> GetAll();
    Task<List<WorkTaskModel>> GetActive();
    Task<bool> CreateWorkTask(WorkTaskModel model);
    Task<bool> EditWorkTask(WorkTaskModel model);
    Task<WorkTaskModel> GetWorkTaskByID(int Id);
    Task<List<WorkTaskItemModel>> GetDefaultWorkItems(int Id);
    Task<List<WorkItemModel>> GetUnassignedWorkItems(int Id);
    Task<List<BillingUnit>> GetBillingUnits();
}
