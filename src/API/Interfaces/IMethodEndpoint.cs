/*
 * Declares method operations: list all, fetch by Id, and create or edit returning a bool.
 */
using HelperLibrary.Models;

namespace HelperLibrary.API.Interfaces
{
    public interface IMethodEndpoint
    {
        Task<List<MethodModel>> GetAll();

        Task<bool> CreateMethod(MethodModel model);

        Task<bool> EditMethod(MethodModel model);

        Task<MethodModel> GetMethodById(int Id);
    }
}
