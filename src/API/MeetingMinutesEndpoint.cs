/*
 * Client for meeting minutes. It creates minutes together with a list of users and a management
 * value, lists minutes for a user, fetches one by id, and records a sign-off. All requests are
 * JSON POST bodies sent through the injected helper's client. Reads throw an Exception with the
 * reason phrase on a non-success status, while CreateSignOff reports failure as false.
 */
using HelperLibrary.API.Interfaces;
using HelperLibrary.Models;
using System.Net.Http;

namespace HelperLibrary.API
{
    public class MeetingMinutesEndpoint : IMeetingMinutes
    {
        private readonly IAPIHelper _apiHelper;

        public MeetingMinutesEndpoint(IAPIHelper apiHelper)
        {
            _apiHelper = apiHelper;
        }

        public async Task<bool> CreateMeetingMinutes(MeetingMinutes model, List<string> users, string management)
        {
            // The whole model is nested under a "model" key beside "users" and "management",
            // instead of being flattened into chosen fields as the other endpoints do.
            var data = new { model, users, management };

            using (HttpResponseMessage response = await _apiHelper.ApiClient.PostAsJsonAsync("/api/MeetingMinutes/Create", data))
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

        public async Task<List<MeetingMinutes>> GetSignoffs(string userID)
        {
            // Sends the same flags as the job sign-off list, except onlyActiveJobs is always false
            // here.
            var data = new { userID, addProperties = true, onlyActiveJobs = false };

            using (HttpResponseMessage response = await _apiHelper.ApiClient.PostAsJsonAsync("/api/MeetingMinutes/GetAll", data))
            {
                if (response.IsSuccessStatusCode)
                {
                    var result = await response.Content.ReadAsAsync<List<MeetingMinutes>>();
                    return result;
                }
                else
                {
                    throw new Exception(response.ReasonPhrase);
                }
            }
        }

        public async Task<MeetingMinutes> GetMeetingMinutes(int Id)
        {
            var data = new { Id };

            using (HttpResponseMessage response = await _apiHelper.ApiClient.PostAsJsonAsync("/api/MeetingMinutes/GetById", data))
            {
                if (response.IsSuccessStatusCode)
                {
                    // A success response with no content object yields null rather than a
                    // deserialization attempt.
                    if (response.Content == null)
                    {
                        return null;
                    }

                    var result = await response.Content.ReadAsAsync<MeetingMinutes>();
                    return result;
                }
                else
                {
                    throw new Exception(response.ReasonPhrase);
                }
            }
        }

        public async Task<bool> CreateSignOff(MeetingMinutes model)
        {
            // Only {"Id": n} is sent; every other field of the model is ignored by this request.
            var data = new { model.Id };

            using (HttpResponseMessage response = await _apiHelper.ApiClient.PostAsJsonAsync("/api/MeetingMinutes/Update", data))
            {
                // A non-success status returns false instead of throwing, and a success returns
                // true without reading any body.
                if (!response.IsSuccessStatusCode)
                {
                    return false;
                }

                return true;
            }
        }
    }
}
