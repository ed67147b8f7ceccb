/*
 * Calls the server's herbicide routes, covering both herbicide records and the product records
 * linked to them by HerbicideId. Lists come from GET requests, while create, edit and the two id
 * lookups POST a JSON body built from selected model properties. Create and edit return the bool
 * the server sends. The lookups return the deserialized model, or null when the response has no
 * content object. Every non-success status becomes an Exception carrying the reason phrase, and
 * each response is disposed by its using block.
 */
using HelperLibrary.API.Interfaces;
using HelperLibrary.Models;
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;

namespace HelperLibrary.API
{
    public class HerbicideEndpoint : IHerbicideEndpoint
    {
        /// <summary>
        /// Holds the shared HttpClient. The relative routes below are resolved against its base
        /// address.
        /// </summary>
        private readonly IAPIHelper _apiHelper;

        public HerbicideEndpoint(IAPIHelper apiHelper)
        {
            _apiHelper = apiHelper;
        }

        /// <summary>
        /// GetAll and GetActive differ only in route, and both read a list of HerbicideModel.
        /// </summary>
        public async Task<List<HerbicideModel>> GetAll()
        {
            using(HttpResponseMessage response = await _apiHelper.ApiClient.GetAsync("/api/Herbicide"))
            {
                if (response.IsSuccessStatusCode)
                {
                    List<HerbicideModel> result = await response.Content.ReadAsAsync<List<HerbicideModel>>();
                    return result;
                }
                else
                {
                    throw new Exception(response.ReasonPhrase);
                }
            }
        }

        public async Task<List<HerbicideModel>> GetActive()
        {
            using(HttpResponseMessage response = await _apiHelper.ApiClient.GetAsync("/api/Herbicide/GetActive"))
            {
                if (response.IsSuccessStatusCode)
                {
                    List<HerbicideModel> result = await response.Content.ReadAsAsync<List<HerbicideModel>>();
                    return result;
                }
                else
                {
                    throw new Exception(response.ReasonPhrase);
                }
            }
        }

        public async Task<bool> CreateHerbicide(HerbicideModel model)
        {
            // Id is not sent on create. Product, Archived, PCPnumber and ActiveIngredient keep
            // their property names as JSON keys.
            var data = new {model.Product, model.Archived, model.PCPnumber, model.ActiveIngredient};

            using (HttpResponseMessage response = await _apiHelper.ApiClient.PostAsJsonAsync("/api/Herbicide/Create", data))
            {
                if (response.IsSuccessStatusCode)
                {
                    bool result = await response.Content.ReadAsAsync<bool>();
                    return result;
                }
                else
                {
                    throw new Exception(response.ReasonPhrase);
                }
            }
        }

        public async Task<bool> EditHerbicide(HerbicideModel model)
        {
            // Same fields as CreateHerbicide, with Id added in front.
            var data = new {model.Id, model.Product, model.Archived, model.PCPnumber, model.ActiveIngredient};

            using (HttpResponseMessage response = await _apiHelper.ApiClient.PostAsJsonAsync("/api/Herbicide/Edit", data))
            {
                if (response.IsSuccessStatusCode)
                {
                    bool result = await response.Content.ReadAsAsync<bool>();
                    return result;
                }
                else
                {
                    throw new Exception(response.ReasonPhrase);
                }
            }
        }

        public async Task<HerbicideModel> GetHerbicideById(int Id)
        {
            // The id goes in the JSON body rather than the query string, which is why this lookup
            // is a POST.
            var data = new { Id };
            using (HttpResponseMessage response = await _apiHelper.ApiClient.PostAsJsonAsync("/api/Herbicide/GetById", data))
            {
                if (response.IsSuccessStatusCode)
                {
                    // A null Content short-circuits to null. A non-success status never reaches
                    // here, because the outer check throws first.
                    if( response.Content == null){
                        return null;
                    }
                    HerbicideModel result = await response.Content.ReadAsAsync<HerbicideModel>();
                    return result;
                }
                else
                {
                    throw new Exception(response.ReasonPhrase);
                }
            }
        }

        /// <summary>
        /// Reads all product records with a GET. No filter is sent.
        /// </summary>
        public async Task<List<ProductModel>> GetAllProducts()
        {
            using (HttpResponseMessage response = await _apiHelper.ApiClient.GetAsync("/api/Herbicide/GetAllProducts"))
            {
                if (response.IsSuccessStatusCode)
                {
                    List<ProductModel> result = await response.Content.ReadAsAsync<List<ProductModel>>();
                    return result;
                }
                else
                {
                    throw new Exception(response.ReasonPhrase);
                }
            }
        }

        public async Task<bool> CreateProduct(ProductModel model)
        {
            // A new product carries its HerbicideId and HerbicideName along with ContainerVolume.
            // Unlike CreateHerbicide, Archived is not sent on create.
            var data = new{model.HerbicideId, model.HerbicideName, model.ContainerVolume};

            using (HttpResponseMessage response = await _apiHelper.ApiClient.PostAsJsonAsync("/api/Herbicide/CreateProduct", data))
            {
                if (response.IsSuccessStatusCode)
                {
                    bool result = await response.Content.ReadAsAsync<bool>();
                    return result;
                }
                else
                {
                    throw new Exception(response.ReasonPhrase);
                }
            }
        }

        public async Task<bool> EditProduct(ProductModel model)
        {
            // Adds Id and Archived to the three fields sent by CreateProduct.
            var data = new{model.Id, model.HerbicideId, model.HerbicideName, model.ContainerVolume, model.Archived};

            using (HttpResponseMessage response = await _apiHelper.ApiClient.PostAsJsonAsync("/api/Herbicide/EditProduct", data))
            {
                if (response.IsSuccessStatusCode)
                {
                    bool result = await response.Content.ReadAsAsync<bool>();
                    return result;
                }
                else
                {
                    throw new Exception(response.ReasonPhrase);
                }
            }
        }

        /// <summary>
        /// Looks a product up by the Id in the POST body and returns null when there is no content
        /// object, the same way GetHerbicideById does.
        /// </summary>
        public async Task<ProductModel> GetProductById(int Id)
        {
            var data = new { Id };
            using (HttpResponseMessage response = await _apiHelper.ApiClient.PostAsJsonAsync("/api/Herbicide/GetProductById", data))
            {
                if (response.IsSuccessStatusCode)
                {
                    if( response.Content == null){
                        return null;
                    }
                    ProductModel result = await response.Content.ReadAsAsync<ProductModel>();
                    return result;
                }
                else
                {
                    throw new Exception(response.ReasonPhrase);
                }
            }
        }
    }
}
