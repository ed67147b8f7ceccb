/*
 * Declares item operations: all or active listings, create and edit returning bool, and lookup by
 * Id.
 */
using HelperLibrary.Models;

namespace HelperLibrary.API.Interfaces
{
    public interface IItemEndpoint
    {
        Task<List<ItemModel>> GetAll();

        Task<List<ItemModel>> GetActive();

        Task<bool> CreateItem(ItemModel model);

        Task<bool> EditItem(ItemModel model);

        Task<ItemModel> GetItemById(int Id);
    }
}
