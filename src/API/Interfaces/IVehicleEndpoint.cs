/*
 * Declares awaitable vehicle operations: listing, creating, editing, lookup by an int id or a
 * string user id, and the latest checklist summaries.
 */
using HelperLibrary.Models;

namespace HelperLibrary.API.Interfaces;

public interface IVehicleEndpoint
{
    Task<List<VehicleModel>> GetAll();
    Task<bool> CreateVehicle(VehicleModel model);
    Task<bool> EditVehicle(VehicleModel model);
    Task<VehicleModel> GetVehicleById(int Id);
    Task<VehicleModel> GetVehicleByUserId(string userId);
    Task<List<VehicleSummary>> GetLatestChecklists();
}
