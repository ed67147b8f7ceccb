/*
 * Declares item-type operations: all or active listings, create and edit that return bool, and
 * lookup by Id.
 */
using HelperLibrary.Models;

namespace HelperLibrary.API.Interfaces
{
    public interface IItemTypeEndpoint
    {
        Task<List<ItemTypeModel>> GetAll();

        Task<List<ItemTypeModel>> GetActive();

        Task<bool> CreateItemType(ItemTypeModel model);

        Task<bool> EditItemType(ItemTypeModel model);

        Task<ItemTypeModel> GetItemTypeById(int Id);
    }
}
