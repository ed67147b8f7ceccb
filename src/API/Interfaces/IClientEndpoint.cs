/*
 * Declares client operations: full and active listings, create and edit returning bool, lookup by
 * Id, and per-client work data in three lists: default work tasks, unassigned work tasks and
 * default work items.
 */
using HelperLibrary.Models;

namespace HelperLibrary.API.Interfaces
{
    public interface IClientEndpoint
    {
        Task<List<ClientModel>> GetAll();

        Task<bool> CreateClient(ClientModel model);

        Task<bool> EditClient(ClientModel model);

        Task<ClientModel> GetClientNameById(int Id);

        Task<List<ClientWorkTaskModel>> GetDefaultWorkTasks(int Id);

        Task<List<WorkTaskModel>> GetUnassignedWorkTasks(int Id);

        Task<List<ClientModel>> GetActiveClients();

        Task<List<WorkTaskItemModel>> GetDefaultWorkItems(int Id);
    }
}
