/*
 * Declares pest operations: list all, fetch by Id, and create or edit returning a bool.
 */
using HelperLibrary.Models;

namespace HelperLibrary.API.Interfaces
{
    public interface IPestEndpoint
    {
       
        Task<List<PestModel>> GetAll();

        Task<bool> CreatePest(PestModel model);

        Task<bool> EditPest(PestModel model);

        Task<PestModel> GetPestById(int Id);
    }
}
