/*
 * Wraps the server's purpose routes: listing purposes, creating, editing, and fetching one purpose
 * by id. Every call uses the injected helper's shared ApiClient. A 2xx body is deserialized into
 * the return type; any other status throws an Exception carrying the reason phrase. No other state
 * is kept, so the calls can be made in any order.
 */
using HelperLibrary.API.Interfaces;
using HelperLibrary.Models;

namespace HelperLibrary.API;

public class PurposeEndpoint : IPurposeEndpoint
{
    private readonly IAPIHelper _apiHelper;

    public PurposeEndpoint(IAPIHelper apiHelper)
    {
        _apiHelper = apiHelper;
    }

    public async Task<List<PurposeModel>> GetAll()
    {
        // The list route is lower case, /api/purpose, while the other calls use /api/Purpose. Each
        // path is sent exactly as written.
        using (HttpResponseMessage response = await _apiHelper.ApiClient.GetAsync("/api/purpose"))
        {
            if (response.IsSuccessStatusCode)
            {
                var result = await response.Content.ReadAsAsync<List<PurposeModel>>();
                return result;
            }
            else
            {
                throw new Exception(response.ReasonPhrase);
            }
        }
    }

    public async Task<bool> CreatePurpose(PurposeModel model)
    {
        // Only PurposeName and Archived are posted; no Id goes out on create. The server's bool
        // reply can be false even when the status is 2xx.
        var data = new
        {
            PurposeName = model.PurposeName,
            Archived = model.Archived
        };

        using (HttpResponseMessage response = await _apiHelper.ApiClient.PostAsJsonAsync("/api/Purpose/Create", data))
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

    public async Task<bool> EditPurpose(PurposeModel model)
    {
        // Edit includes Id to pick the row. Archived travels in the same body, so archiving is
        // done through this call.
        var data = new
        {
            Id = model.Id,
            PurposeName = model.PurposeName,
            Archived = model.Archived
        };

        using (HttpResponseMessage response = await _apiHelper.ApiClient.PostAsJsonAsync("/api/Purpose/Edit", data))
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

    /// <summary>
    /// The body is just { Id }. Null is returned only when the response has no content object.
    /// </summary>
    public async Task<PurposeModel> GetPurposeById(int Id)
    {
        // The projection initializer { Id } gives the property the name Id, so the body is the
        // same as { Id = Id }.
        var data = new { Id };

        using (HttpResponseMessage response = await _apiHelper.ApiClient.PostAsJsonAsync("/api/Purpose/GetById", data))
        {
            if (response.IsSuccessStatusCode)
            {
                // If API response contains content read it otherwise return null.
                if (response.Content == null)
                {
                    return null;
                }
                else
                {
                    var result = await response.Content.ReadAsAsync<PurposeModel>();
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
