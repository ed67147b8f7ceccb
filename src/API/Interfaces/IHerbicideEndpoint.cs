/*
 * Declares two parallel sets of calls, one for herbicides and one for products. Each set has a
 * listing, create and edit returning bool, and lookup by Id. Herbicides also get an active-only
 * listing.
 */
using HelperLibrary.Models;

namespace HelperLibrary.API.Interfaces
{
    public interface IHerbicideEndpoint
    {

        Task<List<HerbicideModel>> GetAll();

        Task<List<HerbicideModel>> GetActive();

        Task<bool> CreateHerbicide(HerbicideModel model);

        Task<bool> EditHerbicide(HerbicideModel model);

        Task<HerbicideModel> GetHerbicideById(int Id);

        Task<List<ProductModel>> GetAllProducts();

        Task<bool> CreateProduct(ProductModel model);

        Task<bool> EditProduct(ProductModel model);

        Task<ProductModel> GetProductById(int Id);
    }
}
