/*
 * Declares block operations: list all, fetch by Id, create and edit returning a bool, and a status
 * update that sets the mapSubmitted and invoiced flags.
 */
using HelperLibrary.Models;

namespace HelperLibrary.API.Interfaces
{
    public interface IBlockEndpoint
    {
        Task<List<BlockModel>> GetAll();

        Task<bool> CreateBlock(BlockModel model);

        Task<bool> EditBlock(BlockModel model);

        Task<BlockModel> GetBlockById(int Id);

        Task<bool> UpdateBlockStatus(int blockId, bool mapSubmitted, bool invoiced);
    }
}
