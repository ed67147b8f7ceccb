/*
 * Calls the server's item routes to list all or only active items, create and edit items, and look
 * one up by id. The lists use GET, and the rest POST a JSON body. Any non-success status becomes
 * an Exception with the HTTP reason phrase.
 */
using HelperLibrary.API.Interfaces;
using HelperLibrary.Models;
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;

namespace HelperLibrary.API
{
    public class ItemEndpoint : IItemEndpoint
    {
        /// <summary>
        /// Supplies the shared HttpClient used by every call. The class keeps no other state.
        /// </summary>
        private readonly IAPIHelper _apiHelper;

        public ItemEndpoint(IAPIHelper apiHelper)
        {
            _apiHelper = apiHelper;
        }
        /// <summary>
        /// Unlike GetActive, the GET on /api/Item sends no filter, so the server's route decides
        /// which items are returned.
        /// </summary>
        public async Task<List<ItemModel>> GetAll()
        {
            using(HttpResponseMessage response = await _apiHelper.ApiClient.GetAsync("/api/Item"))
            {
                if (response.IsSuccessStatusCode)
                {
                    // ReadAsAsync picks a formatter from the response's content type and maps the
                    // JSON fields onto ItemModel properties by name.
                    List<ItemModel> result = await response.Content.ReadAsAsync<List<ItemModel>>();
                    return result;
                }
                else
                {
                    throw new Exception(response.ReasonPhrase);
                }
            }
        }

        public async Task<List<ItemModel>> GetActive()
        {
            using(HttpResponseMessage response = await _apiHelper.ApiClient.GetAsync("/api/Item/GetActive"))
            {
                if (response.IsSuccessStatusCode)
                {
                    List<ItemModel> result = await response.Content.ReadAsAsync<List<ItemModel>>();
                    return result;
                }
                else
                {
                    throw new Exception(response.ReasonPhrase);
                }
            }
        }

        public async Task<bool> CreateItem(ItemModel model)
        {
            // Eight properties are copied into the body under their own names, including Client,
            // RequestKey and Price. Id is not part of a create request.
            var data = new{model.WorkItemId, model.Archived, model.Description, model.Species, model.RequestKey, model.Client, model.ItemTypeId, model.Price};

            using (HttpResponseMessage response = await _apiHelper.ApiClient.PostAsJsonAsync("/api/Item/Create", data))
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

        public async Task<bool> EditItem(ItemModel model)
        {
            // Same eight fields as CreateItem, with Id added. The bool in the response body is
            // returned as it is.
            var data = new{model.Id, model.WorkItemId, model.Archived, model.Description, model.Species, model.RequestKey, model.Client, model.ItemTypeId, model.Price};

            using (HttpResponseMessage response = await _apiHelper.ApiClient.PostAsJsonAsync("/api/Item/Edit", data))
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
        /// Posts the Id and deserializes one ItemModel. A null Content returns null, and a failed
        /// status throws from the else branch.
        /// </summary>
        public async Task<ItemModel> GetItemById(int Id)
        {
            var data = new { Id };
            using (HttpResponseMessage response = await _apiHelper.ApiClient.PostAsJsonAsync("/api/Item/GetById", data))
            {
                if (response.IsSuccessStatusCode)
                {
                    if( response.Content == null){
                        return null;
                    }
                    ItemModel result = await response.Content.ReadAsAsync<ItemModel>();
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
