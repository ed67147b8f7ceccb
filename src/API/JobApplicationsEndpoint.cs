/*
 * Client for job applications. It fetches the full list with a GET, and POSTs a small JSON body to
 * fetch either one application or the bytes of one of its files. Every call goes through the
 * injected helper's client and disposes the response after reading it. Any non-success status
 * throws an Exception holding only the reason phrase.
 */
using HelperLibrary.API.Interfaces;
using HelperLibrary.Models;
using System.Net.Http;

namespace HelperLibrary.API
{
    public class JobApplicationsEndpoint : IJobApplicationsEndpoint
    {
        private readonly IAPIHelper _apiHelper;

        public JobApplicationsEndpoint(IAPIHelper apiHelper)
        {
            _apiHelper = apiHelper;
        }

        public async Task<List<CampSiteJobApplication>> GetAll()
        {
            // Parameterless GET; the whole body is read as a list before the response is disposed.
            using (HttpResponseMessage response = await _apiHelper.ApiClient.GetAsync("/api/JobApplicatons/GetCampSiteJobApplications"))
            {
                if (response.IsSuccessStatusCode)
                {
                    var result = await response.Content.ReadAsAsync<List<CampSiteJobApplication>>();
                    return result;
                }
                else
                {
                    throw new Exception(response.ReasonPhrase);
                }
            }
        }

        public async Task<CampSiteJobApplication> GetById(int Id)
        {
            // Serialized as {"Id": n}; unlike some by-id lookups in this library, the body is read
            // without first checking for a content object.
            var data = new { Id };

            using (HttpResponseMessage response = await _apiHelper.ApiClient.PostAsJsonAsync("/api/JobApplicatons/GetById", data))
            {
                if (response.IsSuccessStatusCode)
                {
                    var result = await response.Content.ReadAsAsync<CampSiteJobApplication>();
                    return result;
                }
                else
                {
                    throw new Exception(response.ReasonPhrase);
                }
            }
        }

        public async Task<byte[]> DownloadFiles(int Id, string filetype)
        {
            // Both arguments are sent as the keys "Id" and "filetype"; filetype is passed through
            // unchanged, with no checking here.
            var data = new { Id, filetype };

            using (HttpResponseMessage response = await _apiHelper.ApiClient.PostAsJsonAsync("/api/JobApplicatons/DownloadFileAsync", data))
            {
                if (response.IsSuccessStatusCode)
                {
                    // The byte array is produced by the formatter matching the response content
                    // type, so the server must send the file in a form that formatter can read
                    // into byte[].
                    var result = await response.Content.ReadAsAsync<byte[]>();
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
