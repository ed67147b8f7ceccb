/*
 * Wraps the block routes of the web API for client code. Each method sends one request through the
 * HttpClient held by the injected IAPIHelper and disposes the response when done. It then either
 * reads the JSON body into the expected type or throws. Reads go out as GET, and writes go out as
 * POST with a JSON body built from an anonymous object, so only the members named there are sent.
 * No state is kept besides the helper, so the methods can be called in any order. A non-success
 * status surfaces only as a plain Exception whose message is the response's reason phrase; the
 * status code is not kept.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading.Tasks;
using HelperLibrary.API.Interfaces;
using HelperLibrary.Models;

namespace HelperLibrary.API
{
    public class BlockEndpoint : IBlockEndpoint
    {
        /// <summary>
        /// Shared helper whose ApiClient carries the connection. The paths below are relative, so
        /// they resolve against that client's BaseAddress.
        /// </summary>
        private readonly IAPIHelper _apiHelper;

        public BlockEndpoint(IAPIHelper apiHelper)
        {
            _apiHelper = apiHelper;
        }

        /// <summary>
        /// Returns the whole block list as the server serializes it. Unlike GetBlockById, there is
        /// no check for a missing content object here.
        /// </summary>
        public async Task<List<BlockModel>> GetAll()
        {
            using (HttpResponseMessage response = await _apiHelper.ApiClient.GetAsync("/api/block"))
            {
                if (response.IsSuccessStatusCode)
                {
                    var result = await response.Content.ReadAsAsync<List<BlockModel>>();
                    return result;
                }
                else
                {
                    throw new Exception(response.ReasonPhrase);
                }
            }
        }

        public async Task<bool> CreateBlock(BlockModel model)
        {
            // The body is built from twelve model members, Id included, and any other BlockModel
            // member is left out of the request. The server's bool reply is returned unchanged.
            var data = new
            {
                model.Id,
                model.ClientId,
                model.BlockName,
                model.BlockHa,
                model.BlockPrice,
                model.RemainingHa,
                model.BlockTypeId,
                model.ActiveYear,
                model.Complete,
                model.Map,
                model.Invoiced,
                model.Archived,
            };

            using (HttpResponseMessage response = await _apiHelper.ApiClient.PostAsJsonAsync("/api/block/create", data))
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

        public async Task<bool> EditBlock(BlockModel model)
        {
            // Sends exactly the same twelve members as CreateBlock; only the route differs.
            var data = new
            {
                model.Id,
                model.ClientId,
                model.BlockName,
                model.BlockHa,
                model.BlockPrice,
                model.RemainingHa,
                model.BlockTypeId,
                model.ActiveYear,
                model.Complete,
                model.Map,
                model.Invoiced,
                model.Archived,
            };

            using (HttpResponseMessage response = await _apiHelper.ApiClient.PostAsJsonAsync("/api/Block/Edit", data))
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

        public async Task<BlockModel> GetBlockById(int Id)
        {
            // The id goes into the path, so 7 gives /api/Block/GetBlockById/7. The BlockType and
            // Certificate lookups post the id in a body instead.
            using (HttpResponseMessage response = await _apiHelper.ApiClient.GetAsync($"/api/Block/GetBlockById/{Id}"))
            {
                if (response.IsSuccessStatusCode)
                {
                    // A successful response with no content object yields null instead of a read
                    // attempt. A content object that is present but empty is still handed to the
                    // reader.
                    if (response.Content == null)
                    {
                        return null;
                    }
                    else
                    {
                        var result = await response.Content.ReadAsAsync<BlockModel>();
                        return result;
                    }
                }
                else
                {
                    throw new Exception(response.ReasonPhrase);
                }
            }
        }

        public async Task<bool> UpdateBlockStatus(int blockId, bool mapSubmitted, bool invoiced)
        {
            // The JSON member names come from the parameters (blockId, mapSubmitted, invoiced), so
            // renaming a parameter changes what the server receives.
            var data = new
            {
                blockId,
                mapSubmitted,
                invoiced
            };

            using (HttpResponseMessage response = await _apiHelper.ApiClient.PostAsJsonAsync("/api/Block/UpdateBlockStatus", data))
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
    }
}
