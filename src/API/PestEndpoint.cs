/*
 * Wraps the server's pest routes: listing pests, creating, editing, and fetching one pest by id.
 * Each call goes through the injected helper's shared ApiClient. On a 2xx status the body is read
 * as the return type; otherwise an Exception with the reason phrase is thrown. The class keeps no
 * state beyond that helper.
 */
using HelperLibrary.API.Interfaces;
using HelperLibrary.Models;

namespace HelperLibrary.API;

public class PestEndpoint : IPestEndpoint
{
    private readonly IAPIHelper _apiHelper;

    public PestEndpoint(IAPIHelper apiHelper)
    {
        _apiHelper = apiHelper;
    }

    public async Task<List<PestModel>> GetAll()
    {
        // The list route is written in lower case while the others use /api/Pest. The paths are
        // passed to the client exactly as written.
        using (HttpResponseMessage response = await _apiHelper.ApiClient.GetAsync("/api/pest"))
        {
            if (response.IsSuccessStatusCode)
            {
                var result = await response.Content.ReadAsAsync<List<PestModel>>();
                return result;
            }
            else
            {
                throw new Exception(response.ReasonPhrase);
            }
        }
    }

    /// <summary>
    /// Only PestName and Archived are sent, with no Id. The server's bool reply is returned as is
    /// and can be false on a 2xx status.
    /// </summary>
    public async Task<bool> CreatePest(PestModel model)
    {
        var data = new
        {
            PestName = model.PestName,
            Archived = model.Archived
        };

        using (HttpResponseMessage response = await _apiHelper.ApiClient.PostAsJsonAsync("/api/Pest/Create", data))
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
    /// Edit adds Id so the row can be identified. A change to Archived is sent through this same
    /// call.
    /// </summary>
    public async Task<bool> EditPest(PestModel model)
    {
        var data = new
        {
            Id = model.Id,
            PestName = model.PestName,
            Archived = model.Archived
        };

        using (HttpResponseMessage response = await _apiHelper.ApiClient.PostAsJsonAsync("/api/Pest/Edit", data))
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
    /// The request body is just { Id }. A null result means the response had no content object.
    /// </summary>
    public async Task<PestModel> GetPestById(int Id)
    {
        // { Id } is a projection initializer and gives the anonymous type a property named Id, the
        // same as { Id = Id }.
        var data = new { Id };

        using (HttpResponseMessage response = await _apiHelper.ApiClient.PostAsJsonAsync("/api/Pest/GetById", data))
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
                    var result = await response.Content.ReadAsAsync<PestModel>();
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
