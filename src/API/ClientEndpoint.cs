/*
 * Calls the server's client routes to list, create and edit clients and to read a client's work
 * tasks and work items. The two list routes use GET, while the lookups POST a small JSON body
 * carrying the Id, so the id travels in the body rather than in the URL. Every method awaits one
 * request on the shared HttpClient from IAPIHelper and disposes the response. It then either
 * deserializes the body or throws an Exception holding the reason phrase. The lookup methods
 * return null when the response carries no content object.
 */
using HelperLibrary.API.Interfaces;
using HelperLibrary.Models;
using Microsoft.Extensions.Configuration;
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;

namespace HelperLibrary.API
{
    public class ClientEndpoint : IClientEndpoint
    {
        /// <summary>
        /// Supplies the shared HttpClient. The relative paths below depend on its base address.
        /// </summary>
        private readonly IAPIHelper _apiHelper;

        public ClientEndpoint(IAPIHelper apiHelper)
        {
            _apiHelper = apiHelper;
        }

        /// <summary>
        /// Returns every client from a GET on /api/Client. No filter is sent, so the route alone
        /// decides what is included.
        /// </summary>
        public async Task<List<ClientModel>> GetAll()
        {
            using (HttpResponseMessage response = await _apiHelper.ApiClient.GetAsync("/api/Client"))
            {
                if (response.IsSuccessStatusCode)
                {
                    List<ClientModel> result = await response.Content.ReadAsAsync<List<ClientModel>>();
                    return result;
                }
                else
                {
                    throw new Exception(response.ReasonPhrase);
                }
            }
        }

        public async Task<List<ClientModel>> GetActiveClients()
        {
            using (HttpResponseMessage response = await _apiHelper.ApiClient.GetAsync("/api/Client/GetActiveClients"))
            {
                if (response.IsSuccessStatusCode)
                {
                    List<ClientModel> result = await response.Content.ReadAsAsync<List<ClientModel>>();
                    return result;
                }
                else
                {
                    throw new Exception(response.ReasonPhrase);
                }
            }
        }

        /// <summary>
        /// Only the name is sent, under the JSON key name rather than ClientName. Id,
        /// DefaultWorkTasks and Archived on the model are not part of the request, and the returned
        /// bool comes straight from the response body.
        /// </summary>
        public async Task<bool> CreateClient(ClientModel model)
        {
            var data = new{name = model.ClientName};

            using (HttpResponseMessage response = await _apiHelper.ApiClient.PostAsJsonAsync("/api/Client/Create", data))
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

        public async Task<bool> EditClient(ClientModel model)
        {
            // ClientName is renamed to name here, as in CreateClient, while Id, DefaultWorkTasks
            // and Archived keep their property names as JSON keys.
            var data = new{
                model.Id, 
                name = model.ClientName,
                model.DefaultWorkTasks,
                model.Archived
            };

            using (HttpResponseMessage response = await _apiHelper.ApiClient.PostAsJsonAsync("/api/Client/Edit", data))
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
        /// Despite the name, this returns the whole ClientModel deserialized from the body, not
        /// just a name string.
        /// </summary>
        public async Task<ClientModel> GetClientNameById(int Id){
            var data = new {Id, ClientName = ""};
            using (HttpResponseMessage response = await _apiHelper.ApiClient.PostAsJsonAsync("/api/Client/GetById", data))
            {
                if (response.IsSuccessStatusCode)
                {
                    // A null Content yields null instead of a deserialization attempt. A failed
                    // status never gets here, because the else branch throws first.
                    if(response.Content == null)
                    {
                        return null;
                    }
                    ClientModel result = await response.Content.ReadAsAsync<ClientModel>();
                    return result;
                }
                else
                {
                    throw new Exception(response.ReasonPhrase);
                }
            }
        }
        
        /// <summary>
        /// Reads the ClientWorkTaskModel list for the client whose Id is sent in the POST body.
        /// </summary>
        public async Task<List<ClientWorkTaskModel>>GetDefaultWorkTasks(int Id)
        {
            var data = new {Id};
            using (HttpResponseMessage response = await _apiHelper.ApiClient.PostAsJsonAsync("/api/Client/GetDefaultWorkTasks", data))
            {
                if (response.IsSuccessStatusCode)
                {
                    if(response.Content == null)
                    {
                        return null;
                    }
                    List<ClientWorkTaskModel> result = await response.Content.ReadAsAsync<List<ClientWorkTaskModel>>();

                    return result;
                }
                else
                {
                    throw new Exception(response.ReasonPhrase);
                }
            }
        }
        
        /// <summary>
        /// Same request shape as GetDefaultWorkTasks, but the reply is read as WorkTaskModel
        /// entries.
        /// </summary>
        public async Task<List<WorkTaskModel>>GetUnassignedWorkTasks(int Id)
        {
            var data = new {Id};
            using (HttpResponseMessage response = await _apiHelper.ApiClient.PostAsJsonAsync("/api/Client/GetUnassignedWorkTasks", data))
            {
                if (response.IsSuccessStatusCode)
                {
                    if(response.Content == null)
                    {
                        return null;
                    }
                    List<WorkTaskModel> result = await response.Content.ReadAsAsync<List<WorkTaskModel>>();

                    return result;
                }
                else
                {
                    throw new Exception(response.ReasonPhrase);
                }
            }
        }

        /// <summary>
        /// Same request shape again, read as WorkTaskItemModel entries. Null content gives null
        /// rather than an empty list, so callers must handle both.
        /// </summary>
        public async Task<List<WorkTaskItemModel>>GetDefaultWorkItems(int Id)
        {
            var data = new {Id};
            using (HttpResponseMessage response = await _apiHelper.ApiClient.PostAsJsonAsync("/api/Client/GetDefaultWorkItems", data))
            {
                if (response.IsSuccessStatusCode)
                {
                    if(response.Content == null)
                    {
                        return null;
                    }
                    List<WorkTaskItemModel> result = await response.Content.ReadAsAsync<List<WorkTaskItemModel>>();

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
