/*
 * Declares block-type operations: full and active listings, create and edit returning bool, lookup
 * by Id, and the blocks assigned to a type, either all of them or only active ones.
 */
using HelperLibrary.Models;

namespace HelperLibrary.API.Interfaces
{
    public interface IBlockTypeEndpoint
    {
        Task<List<BlockTypeModel>> GetAll();

        Task<List<BlockTypeModel>> GetActiveBlockTypes();

        Task<bool> CreateBlockType(BlockTypeModel model);

        Task<bool> EditBlockType(BlockTypeModel model);

        Task<BlockTypeModel> GetBlockTypeById(int Id);

        Task<List<BlockModel>> GetAssignedBlocks(int Id);

        Task<List<BlockModel>> GetActiveAssignedBlocks(int Id);
    }
}
