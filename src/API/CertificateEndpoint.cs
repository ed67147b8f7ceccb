/*
 * Wraps the certificate routes of the web API: listing, creating, editing and fetching one
 * certificate by id. Each call sends a single request through the helper's HttpClient and disposes
 * the response. It returns the deserialized JSON, or throws an Exception with the reason phrase
 * when the status is not a success. Create and edit send the same members, except that edit adds
 * Id.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading.Tasks;
using HelperLibrary.API.Interfaces;
using HelperLibrary.Models;

namespace HelperLibrary.API;
public class CertificateEndpoint : ICertificateEndpoint
{
    private readonly IAPIHelper _apiHelper;

    public CertificateEndpoint(IAPIHelper apiHelper)
    {
        _apiHelper = apiHelper;
    }

    /// <summary>
    /// Returns every certificate from the list route without checking for a missing content object.
    /// </summary>
    public async Task<List<CertificateModel>> GetAll()
    {
        using (HttpResponseMessage response = await _apiHelper.ApiClient.GetAsync("/api/certificate"))
        {
            if (response.IsSuccessStatusCode)
            {
                var result = await response.Content.ReadAsAsync<List<CertificateModel>>();
                return result;
            }
            else
            {
                throw new Exception(response.ReasonPhrase);
            }
        }
    }

    public async Task<bool> CreateCertificate(CertificateModel model)
    {
        // Id is not part of the body, so the client never supplies a key on create.
        var data = new
        {
            model.UserId,
            model.CertificateType,
            model.CertificateNumber,
            model.ExpiryDate,
            model.Archived
        };

        using (HttpResponseMessage response = await _apiHelper.ApiClient.PostAsJsonAsync("/api/Certificate/Create", data))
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

    public async Task<bool> EditCertificate(CertificateModel model)
    {
        // Sends the five create members plus Id.
        var data = new
        {
            model.Id,
            model.UserId,
            model.CertificateType,
            model.CertificateNumber,
            model.ExpiryDate,
            model.Archived
        };

        using (HttpResponseMessage response = await _apiHelper.ApiClient.PostAsJsonAsync("/api/Certificate/Edit", data))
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

    public async Task<CertificateModel> GetCertificateById(int Id)
    {
        // The lookup id is posted in the body. The interpolated route string has no placeholders,
        // so the path never varies.
        var data = new { Id };

        using (HttpResponseMessage response = await _apiHelper.ApiClient.PostAsJsonAsync($"/api/Certificate/GetById", data))
        {
            if (response.IsSuccessStatusCode)
            {
                // A missing content object gives null rather than an exception.
                if (response.Content == null)
                {
                    return null;
                }
                else
                {
                    var result = await response.Content.ReadAsAsync<CertificateModel>();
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
