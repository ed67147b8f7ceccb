/*
 * Declares purpose operations: list all, fetch by Id, and create or edit, where each write returns
 * bool.
 */
using HelperLibrary.Models;

namespace HelperLibrary.API.Interfaces
{
    public interface IPurposeEndpoint
    {
        Task<List<PurposeModel>> GetAll();

        Task<bool> CreatePurpose(PurposeModel model);

        Task<bool> EditPurpose(PurposeModel model);

        Task<PurposeModel> GetPurposeById(int Id);
    }
}
