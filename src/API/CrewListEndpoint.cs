/*
 * Calls the server's crew list routes to read single crew members and crew lists, add a crew or a
 * crew lead, edit a member, and fetch user lists. Each method makes one request on the shared
 * HttpClient from IAPIHelper: GET for the two user lists and POST with a JSON body for everything
 * else. Success bodies are deserialized into the declared return type. Any other status raises an
 * Exception with the reason phrase, and the response is disposed either way.
 */
using HelperLibrary.API.Interfaces;
using HelperLibrary.Models;
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;

namespace HelperLibrary.API
{
    public class CrewListEndpoint : ICrewListEndpoint
    {
        private readonly IAPIHelper _apiHelper;

        public CrewListEndpoint(IAPIHelper apiHelper)
        {
            _apiHelper = apiHelper;
        }

        /// <summary>
        /// The integer Id goes in the POST body under the key Id, and the reply is read as a single
        /// CrewMemberModel.
        /// </summary>
        public async Task<CrewMemberModel> GetById(int Id)
        {
            var data = new {Id};
            using (HttpResponseMessage response = await _apiHelper.ApiClient.PostAsJsonAsync("/api/CrewList/GetById", data))
            {
                if (response.IsSuccessStatusCode)
                {
                    CrewMemberModel result = await response.Content.ReadAsAsync<CrewMemberModel>();
                    return result;
                }
                else
                {
                    throw new Exception(response.ReasonPhrase);
                }
            }
        }

        /// <summary>
        /// Unlike GetById, the crew list id is a string, so it is serialized as a JSON string
        /// rather than a number.
        /// </summary>
        public async Task<CrewListModel> GetCrewListById(string Id)
        {
            var data = new {Id};
            using (HttpResponseMessage response = await _apiHelper.ApiClient.PostAsJsonAsync("/api/CrewList/GetCrewListById", data))
            {
                if (response.IsSuccessStatusCode)
                {
                    CrewListModel result = await response.Content.ReadAsAsync<CrewListModel>();
                    return result;
                }
                else
                {
                    throw new Exception(response.ReasonPhrase);
                }
            }
        }

        /// <summary>
        /// Sends Id, CrewLeadId and the CrewMembers collection. It returns the crew list the server
        /// sends back, not the model that was passed in.
        /// </summary>
        public async Task<CrewListModel> AddCrew(CrewListModel model)
        {
            var data = new{
                model.Id,
                model.CrewLeadId,
                model.CrewMembers
            };

            using (HttpResponseMessage response = await _apiHelper.ApiClient.PostAsJsonAsync("/api/CrewList/AddCrew", data))
            {
                if (response.IsSuccessStatusCode)
                {
                    CrewListModel result = await response.Content.ReadAsAsync<CrewListModel>();
                    return result;
                }
                else
                {
                    throw new Exception(response.ReasonPhrase);
                }
            }
        }

        public async Task<bool> EditCrewMember(CrewMemberModel model)
        {
            // The JSON key is crewMember in lower camel case, taken from the property name as it
            // stands, next to Id and ProRate.
            var data = new{
                model.Id,
                model.crewMember,
                model.ProRate
            };
            using (HttpResponseMessage response = await _apiHelper.ApiClient.PostAsJsonAsync("/api/CrewList/Edit", data))
            {
                if (response.IsSuccessStatusCode)
                {
                    bool result = await response.Content.ReadAsAsync<bool>();
                    return result;
                }
                else
                {
                    throw new Exception(response.ReasonPhrase);
                }
            }
        }

        /// <summary>
        /// Only CrewLeadId and CrewMembers are sent, with no Id, and the reply is read as a bool
        /// instead of a crew list.
        /// </summary>
        public async Task<bool> AddCrewLead(CrewListModel model)
        {
            var data = new{
                model.CrewLeadId,
                model.CrewMembers
            };
            using (HttpResponseMessage response = await _apiHelper.ApiClient.PostAsJsonAsync("/api/CrewList/AddCrewLead", data))
            {
                if (response.IsSuccessStatusCode)
                {
                    bool result = await response.Content.ReadAsAsync<bool>();
                    return result;
                }
                else
                {
                    throw new Exception(response.ReasonPhrase);
                }
            }
        }

        /// <summary>
        /// Plain GET with no body. The reply is read as a list of UserModel.
        /// </summary>
        public async Task<List<UserModel>> GetAllUsers()
        {
            using (HttpResponseMessage response = await _apiHelper.ApiClient.GetAsync("/api/CrewList/GetAllUsers"))
            {
                if (response.IsSuccessStatusCode)
                {
                    List<UserModel> result = await response.Content.ReadAsAsync<List<UserModel>>();
                    return result;
                }
                else
                {
                    throw new Exception(response.ReasonPhrase);
                }
            }
        }
        /// <summary>
        /// Same as GetAllUsers except for the route, which selects the active users on the server
        /// side.
        /// </summary>
        public async Task<List<UserModel>> GetActiveUsers()
        {
            using (HttpResponseMessage response = await _apiHelper.ApiClient.GetAsync("/api/CrewList/GetActiveUsers"))
            {
                if (response.IsSuccessStatusCode)
                {
                    List<UserModel> result = await response.Content.ReadAsAsync<List<UserModel>>();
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
