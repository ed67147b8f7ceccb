/*
 * Declares awaitable vehicle-use operations. AddVehicleUse returns a model, while EditVehicleUse
 * returns only a bool.
 */
using HelperLibrary.Models;

namespace HelperLibrary.API.Interfaces;

public interface IVehicleUseEndpoint
{
    Task<List<VehicleUseModel>> GetAll();
    Task<VehicleUseModel> AddVehicleUse(VehicleUseModel model);
    Task<bool> EditVehicleUse(VehicleUseModel model);
    Task<VehicleUseModel> GetVehicleUseById(int Id);
}
