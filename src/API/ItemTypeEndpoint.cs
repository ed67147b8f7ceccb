/*
 * Wraps the item-type HTTP API. Each method sends one request through the client held by the
 * injected helper, reads the body into a model, a list or a bool, and then disposes the response.
 * Reads use GET. Create, edit and the by-id lookup POST an anonymous object serialized to JSON, so
 * its property names become the request keys. Any non-success status becomes a plain Exception
 * carrying only the reason phrase, so callers cannot see the status code or the body. No state is
 * kept besides the helper, and the methods can be called in any order.
 */
using HelperLibrary.API.Interfaces;
using HelperLibrary.Models;
using System.Net.Http;

namespace HelperLibrary.API
{
    public class ItemTypeEndpoint : IItemTypeEndpoint
    {
        /// <summary>
        /// The helper is the only dependency, and its ApiClient is used for every request, so
        /// whatever configuration that client carries applies to every call here.
        /// </summary>
        private readonly IAPIHelper _apiHelper;

        public ItemTypeEndpoint(IAPIHelper apiHelper)
        {
            _apiHelper = apiHelper;
        }

        //get all available item types
        public async Task<List<ItemTypeModel>> GetAll()
        {
            // The response is disposed when the block ends, so the body must be read inside it, as
            // the success branch does before returning.
            using (HttpResponseMessage response = await _apiHelper.ApiClient.GetAsync("/api/ItemType"))
            {
                if (response.IsSuccessStatusCode)
                {
                    // ReadAsAsync chooses a formatter from the response's content type; an empty
                    // JSON array yields an empty list rather than null.
                    var result = await response.Content.ReadAsAsync<List<ItemTypeModel>>();
                    return result;
                }
                else
                {
                    throw new Exception(response.ReasonPhrase);
                }
            }
        }

        /// <summary>
        /// Get Active Item Types Only
        /// </summary>
        public async Task<List<ItemTypeModel>> GetActive()
        {
            using (HttpResponseMessage response = await _apiHelper.ApiClient.GetAsync("/api/ItemType/GetActive"))
            {
                if (response.IsSuccessStatusCode)
                {
                    var result = await response.Content.ReadAsAsync<List<ItemTypeModel>>();
                    return result;
                }
                else
                {
                    throw new Exception(response.ReasonPhrase);
                }
            }
        }


        /// <summary>
        /// Endpoint for creating a new item type
        /// </summary>
        /// <returns>boolean indicating success or failure</returns>
        public async Task<bool> CreateItemType(ItemTypeModel model)
        {
            // Id is left out, so the body holds only the five listed keys, e.g.
            // {"TypeName":…,"TypeLabel":…,"TypeUnit":…,"Description":…,"Archived":…}.
            var data = new { model.TypeName, model.TypeLabel, model.TypeUnit, model.Description, model.Archived };

            using (HttpResponseMessage response = await _apiHelper.ApiClient.PostAsJsonAsync("/api/ItemType/Create", data))
            {
                if (response.IsSuccessStatusCode)
                {
                    // The bool comes from the body, so a 2xx reply can still return false; only a
                    // non-success status throws.
                    var result = await response.Content.ReadAsAsync<bool>();
                    return result;
                }
                else
                {
                    throw new Exception(response.ReasonPhrase);
                }
            }
        }

        /// <summary>
        /// Endpoint to Edit item type
        /// </summary>
        /// <returns>boolean value indicating the success or failure of the query</returns>
        public async Task<bool> EditItemType(ItemTypeModel model)
        {
            // Same fields as the create payload plus Id, which is the only difference between the
            // two requests.
            var data = new { model.Id, model.TypeName, model.TypeLabel, model.TypeUnit, model.Description, model.Archived };

            using (HttpResponseMessage response = await _apiHelper.ApiClient.PostAsJsonAsync("/api/ItemType/Edit", data))
            {
                if (response.IsSuccessStatusCode)
                {
                    var result = await response.Content.ReadAsAsync<bool>();
                    return result;
                }
                else
                {
                    throw new Exception(response.ReasonPhrase);
                }
            }
        }

        public async Task<ItemTypeModel> GetItemTypeById(int Id)
        {
            // The id is sent in a POST body as {"Id": n} rather than in the URL.
            var data = new { Id };

            using (HttpResponseMessage response = await _apiHelper.ApiClient.PostAsJsonAsync("/api/ItemType/GetById", data))
            {
                if (response.IsSuccessStatusCode)
                {
                    // A success response with no content object yields null instead of a
                    // deserialization attempt, so callers must handle null as well as exceptions.
                    if (response.Content == null)
                    {
                        return null;
                    }

                    var result = await response.Content.ReadAsAsync<ItemTypeModel>();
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
