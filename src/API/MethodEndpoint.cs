/*
 * Client for methods: it lists all methods, creates, edits and fetches one by id through the
 * injected helper's client. Create and edit send a JSON body holding only the name and the
 * archived flag, and edit adds Id. The by-id lookup POSTs the id and returns null when the
 * response has no content object. A non-success status throws an Exception carrying only the
 * reason phrase, and success bodies are read before the response is disposed.
 */
using HelperLibrary.API.Interfaces;
using HelperLibrary.Models;
using System.Net.Http;

namespace HelperLibrary.API
{
    public class MethodEndpoint : IMethodEndpoint
    {
        private readonly IAPIHelper _apiHelper;

        public MethodEndpoint(IAPIHelper apiHelper)
        {
            _apiHelper = apiHelper;
        }

        //get all available methods
        public async Task<List<MethodModel>> GetAll()
        {
            // GET of the collection path; an empty JSON array yields an empty list.
            using (HttpResponseMessage response = await _apiHelper.ApiClient.GetAsync("/api/method"))
            {
                if (response.IsSuccessStatusCode)
                {
                    var result = await response.Content.ReadAsAsync<List<MethodModel>>();
                    return result;
                }
                else
                {
                    throw new Exception(response.ReasonPhrase);
                }
            }
        }


        /// <summary>
        /// Create a new method
        /// </summary>
        /// <returns>boolean value indicating to creation was sucessful or not</returns>
        public async Task<bool> CreateMethod(MethodModel model)
        {
            // Only MethodName and Archived are sent, e.g. {"MethodName":"x","Archived":false}; any
            // other model fields are dropped from the request.
            var data = new { model.MethodName, model.Archived };

            using (HttpResponseMessage response = await _apiHelper.ApiClient.PostAsJsonAsync("/api/Method/Create", data))
            {
                if (response.IsSuccessStatusCode)
                {
                    // A 2xx reply can still carry false, which is returned as is; only a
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

        public async Task<bool> EditMethod(MethodModel model)
        {
            // Identical to the create payload except that Id is added.
            var data = new { model.Id, model.MethodName, model.Archived};

            using (HttpResponseMessage response = await _apiHelper.ApiClient.PostAsJsonAsync("/api/Method/Edit", data))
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

        public async Task<MethodModel> GetMethodById(int Id)
        {
            // The JSON body carries an "Id" key, which the POST lookup binds to.
            var data = new { Id };

            using (HttpResponseMessage response = await _apiHelper.ApiClient.PostAsJsonAsync("/api/Method/GetById", data))
            {
                if (response.IsSuccessStatusCode)
                {
                    // Returning null here means callers must handle a null result as well as the
                    // exception thrown for a non-success status.
                    if(response.Content == null)
                    {
                        return null;
                    }

                    var result = await response.Content.ReadAsAsync<MethodModel>();
                    return result;
                }
                else
                {
                    // Only the reason phrase survives; the status code and any error body are
                    // discarded with the disposed response.
                    throw new Exception(response.ReasonPhrase);
                }
            }
        }

    }
}
