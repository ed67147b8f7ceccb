/*
 * Declares awaitable work item operations: listing all, active or rental items, creating, editing,
 * lookup by id, and the items assigned to an id.
 */
using HelperLibrary.Models;

namespace HelperLibrary.API.Interfaces;

public interface IWorkItemEndpoint
{
    Task<List<WorkItemModel>> GetAll();
    Task<List<WorkItemModel>> GetActive();
    Task<List<WorkItemModel>> GetRental();
    Task<bool> CreateWorkItem(WorkItemModel model);
    Task<bool> EditWorkItem(WorkItemModel model);
    Task<WorkItemModel> GetWorkItemById(int Id);
    Task<List<ItemModel>> GetAssignedItems(int Id);
}
