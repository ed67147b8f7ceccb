/*
 * Declares awaitable vehicle checklist operations: fetching a checklist, creating and listing
 * checklists, lookups, and reading and editing corrective actions.
 */
using HelperLibrary.Models;

namespace HelperLibrary.API.Interfaces;

public interface IVehicleCheckListEndpoint
{
    Task<CheckListModel> GetVehicleCheckList();
    Task<bool> CreateVehicleCheckList(VehicleCheckListModel model);
    /// <summary>
    /// Lists the checklists that fall between the two given DateTime bounds.
    /// </summary>
    Task<List<VehicleCheckListModel>> GetAllVehicleCheckLists(DateTime start, DateTime end);
    Task<VehicleCheckListModel> GetVehicleCheckListById(int Id);
    Task<VehicleCheckListModel> GetVehicleCheckListByVehicleId(int Id);
    Task<List<VehicleCheckListModel>> GetVehicleCorrectiveActionsById(int Id);
    Task<bool> EditCorrectiveActions(VehicleCheckListModel model);
}
