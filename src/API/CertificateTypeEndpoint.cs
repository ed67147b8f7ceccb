/*
 * Client wrapper for the certificate-type routes, using the same request pattern as the other
 * endpoints. It makes one HTTP call per method through the shared client and serializes a small
 * anonymous body for writes and lookups. Any non-success status throws an Exception built from the
 * reason phrase. Create sends the type text and the Archived flag, edit adds Id, and the by-id
 * lookup returns null when there is no content object.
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
    public class CertificateTypeEndpoint : ICertificateTypeEndpoint
    {
        private readonly IAPIHelper _apiHelper;

        public CertificateTypeEndpoint(IAPIHelper apiHelper)
        {
            _apiHelper = apiHelper;
        }

        /// <summary>
        /// Lists all certificate types; a non-success status throws before any body is read.
        /// </summary>
        public async Task<List<CertificateTypeModel>> GetAll()
        {
            using (HttpResponseMessage response = await _apiHelper.ApiClient.GetAsync("/api/certificatetype"))
            {
                if (response.IsSuccessStatusCode)
                {
                    var result = await response.Content.ReadAsAsync<List<CertificateTypeModel>>();
                    return result;
                }
                else
                {
                    throw new Exception(response.ReasonPhrase);
                }
            }
        }

        public async Task<bool> CreateCertificateType(CertificateTypeModel model)
        {
            // Id is not sent on create, only the type text and the Archived flag.
            var data = new
            {
                model.CertType,
                model.Archived
            };

            using (HttpResponseMessage response = await _apiHelper.ApiClient.PostAsJsonAsync("/api/CertificateType/Create", data))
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

        public async Task<bool> EditCertificateType(CertificateTypeModel model)
        {
            // Id is added to the create members so the edit request names the existing type.
            var data = new
            {
                model.Id,
                model.CertType,
                model.Archived
            };

            using (HttpResponseMessage response = await _apiHelper.ApiClient.PostAsJsonAsync("/api/CertificateType/Edit", data))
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

        public async Task<CertificateTypeModel> GetCertificateTypeById(int Id)
        {
            // Posted as a body holding only Id.
            var data = new { Id };

            using (HttpResponseMessage response = await _apiHelper.ApiClient.PostAsJsonAsync("/api/CertificateType/GetById", data))
            {
                if (response.IsSuccessStatusCode)
                {
                    if (response.Content == null)
                    {
                        return null;
                    }
                    else
                    {
                        var result = await response.Content.ReadAsAsync<CertificateTypeModel>();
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
