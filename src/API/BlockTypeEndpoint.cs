/*
 * Gives client code access to the block-type routes, built the same way as the other endpoint
 * wrappers. Each call makes one request through the helper's shared HttpClient, sends and receives
 * JSON, and throws an Exception carrying the reason phrase on any non-success status. Besides
 * listing, create and edit, it offers lookups of a single type and of the blocks assigned to a
 * type. These lookups POST the id in a JSON body rather than putting it in the URL. Nothing is
 * cached between calls.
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
    public class BlockTypeEndpoint : IBlockTypeEndpoint
    {
        private readonly IAPIHelper _apiHelper;

        public BlockTypeEndpoint(IAPIHelper apiHelper)
        {
            _apiHelper = apiHelper;
        }

        /// <summary>
        /// Returns all block types; the client applies no filtering.
        /// </summary>
        public async Task<List<BlockTypeModel>> GetAll()
        {
            using (HttpResponseMessage response = await _apiHelper.ApiClient.GetAsync("/api/BlockType"))
            {
                if (response.IsSuccessStatusCode)
                {
                    var result = await response.Content.ReadAsAsync<List<BlockTypeModel>>();
                    return result;
                }
                else
                {
                    throw new Exception(response.ReasonPhrase);
                }
            }
        }

        /// <summary>
        /// The client applies no filter here; it only deserializes whatever list the server returns
        /// for this route.
        /// </summary>
        public async Task<List<BlockTypeModel>> GetActiveBlockTypes()
        {
            using (HttpResponseMessage response = await _apiHelper.ApiClient.GetAsync("/api/BlockType/GetActiveBlockTypes"))
            {
                if (response.IsSuccessStatusCode)
                {
                    var result = await response.Content.ReadAsAsync<List<BlockTypeModel>>();
                    return result;
                }
                else
                {
                    throw new Exception(response.ReasonPhrase);
                }
            }
        }

        public async Task<bool> CreateBlockType(BlockTypeModel model)
        {
            // Only Name and ClientId are sent, so Id, AssignedBlocks and Archived are absent from
            // the create body.
            var data = new
            {
                model.Name,
                model.ClientId
            };

            using (HttpResponseMessage response = await _apiHelper.ApiClient.PostAsJsonAsync("/api/BlockType/Create", data))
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

        public async Task<bool> EditBlockType(BlockTypeModel model)
        {
            // The whole AssignedBlocks collection travels in the JSON body on every edit,
            // alongside the scalar fields.
            var data = new
            {
                model.Id,
                model.Name,
                model.ClientId,
                model.AssignedBlocks,
                model.Archived
            };

            using (HttpResponseMessage response = await _apiHelper.ApiClient.PostAsJsonAsync("/api/BlockType/Edit", data))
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

        public async Task<BlockTypeModel> GetBlockTypeById(int Id)
        {
            // The id is posted in the body, not the path. The body also carries a Name member set
            // to a fixed value.
            var data = new { Id, Name = "" };

            using (HttpResponseMessage response = await _apiHelper.ApiClient.PostAsJsonAsync("/api/BlockType/GetBlockTypeById", data))
            {
                if (response.IsSuccessStatusCode)
                {
                    // A missing content object yields null; otherwise the body is read as a single
                    // BlockTypeModel.
                    if (response.Content == null)
                    {
                        return null;
                    }
                    else
                    {
                        var result = await response.Content.ReadAsAsync<BlockTypeModel>();
                        return result;
                    }
                }
                else
                {
                    throw new Exception(response.ReasonPhrase);
                }
            }
        }

        public async Task<List<BlockModel>> GetAssignedBlocks(int Id)
        {
            // Posts a body holding only Id and returns the blocks in the reply. Null comes back
            // only when the response has no content object.
            var data = new { Id };

            using (HttpResponseMessage response = await _apiHelper.ApiClient.PostAsJsonAsync("/api/BlockType/GetAssignedBlocks", data))
            {
                if (response.IsSuccessStatusCode)
                {
                    if (response.Content == null)
                    {
                        return null;
                    }
                    else
                    {
                        var result = await response.Content.ReadAsAsync<List<BlockModel>>();
                        return result;
                    }
                }
                else
                {
                    throw new Exception(response.ReasonPhrase);
                }
            }
        }

        public async Task<List<BlockModel>> GetActiveAssignedBlocks(int Id)
        {
            // Uses the same request shape as GetAssignedBlocks but a different route. The client
            // applies no active-only filter itself.
            var data = new { Id };

            using (HttpResponseMessage response = await _apiHelper.ApiClient.PostAsJsonAsync("/api/BlockType/GetActiveAssignedBlocks", data))
            {
                if (response.IsSuccessStatusCode)
                {
                    if (response.Content == null)
                    {
                        return null;
                    }
                    else
                    {
                        var result = await response.Content.ReadAsAsync<List<BlockModel>>();
                        return result;
                    }
                }
                else
                {
                    throw new Exception(response.ReasonPhrase);
                }
            }
        }
    }
}
