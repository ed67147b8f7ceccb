using HelperLibrary.API.Interfaces;
using HelperLibrary.Models;
using Microsoft.Extensions.Configuration;
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading.Tasks;

namespace HelperLibrary.API
{
    /// <summary>
    /// Builds the clients for the web service (setting "apiLocation") and the booking service
    /// (setting "checkfrontApiLocation"), signs in and keeps the signed-in user's details.
    /// </summary>
    public class APIHelper : IAPIHelper
    {
        private readonly ILoggedInUserModel _loggedInUser;

        public APIHelper(IConfiguration config, ILoggedInUserModel loggedInUser)
        {
            _loggedInUser = loggedInUser;

            ApiClient = new HttpClient { BaseAddress = new Uri(config["apiLocation"]) };
            ApiClient.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));

            CheckfrontApiClient = new HttpClient { BaseAddress = new Uri(config["checkfrontApiLocation"]) };
        }

        public HttpClient ApiClient { get; }

        public HttpClient CheckfrontApiClient { get; }

        public async Task<AuthenticatedUser> Authenticate(string username, string password)
        {
            var data = new FormUrlEncodedContent(new[]
            {
                new KeyValuePair<string, string>("grant_type", "password"),
                new KeyValuePair<string, string>("username", username),
                new KeyValuePair<string, string>("password", password)
            });

            using (HttpResponseMessage response = await ApiClient.PostAsync("/token", data))
            {
                if (response.IsSuccessStatusCode)
                {
                    var result = await response.Content.ReadAsAsync<AuthenticatedUser>();
                    return result;
                }
                else
                {
                    throw new Exception(response.ReasonPhrase);
                }
            }
        }

        public async Task GetLoggedInUserInfo(string token)
        {
            ApiClient.DefaultRequestHeaders.Clear();
            ApiClient.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));
            ApiClient.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", token);

            using (HttpResponseMessage response = await ApiClient.GetAsync("/api/User"))
            {
                if (response.IsSuccessStatusCode)
                {
                    var result = await response.Content.ReadAsAsync<LoggedInUserModel>();
                    _loggedInUser.CreatedDate = result.CreatedDate;
                    _loggedInUser.EmailAddress = result.EmailAddress;
                    _loggedInUser.FirstName = result.FirstName;
                    _loggedInUser.Id = result.Id;
                    _loggedInUser.LastName = result.LastName;
                    _loggedInUser.Token = token;
                }
                else
                {
                    throw new Exception(response.ReasonPhrase);
                }
            }
        }

        public void LogOffUser()
        {
            ApiClient.DefaultRequestHeaders.Clear();
        }
    }
}
