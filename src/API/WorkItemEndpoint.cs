/*
 * Carries out IWorkItemEndpoint over HTTP, sending every request through the ApiClient of the
 * injected IAPIHelper. Listings use GET on fixed routes, while create, edit and the Id-based
 * lookups POST a JSON body built from an anonymous object. Every method follows one pattern: await
 * the response, deserialize the body on a 2xx status, and otherwise throw an Exception that
 * carries the reason phrase. Each response is disposed by a using declaration when its method
 * returns, which happens after the body has been read.
 */
using HelperLibrary.API.Interfaces;
using HelperLibrary.Models;

namespace HelperLibrary.API
{
    public class WorkItemEndpoint : IWorkItemEndpoint
    {
        /// <summary>
        /// Supplies the shared HttpClient. Its BaseAddress must be set, because every route in this
        /// class is relative and HttpClient rejects relative URIs when it has no base address.
        /// </summary>
        private readonly IAPIHelper _apiHelper;

        public WorkItemEndpoint(IAPIHelper apiHelper)
        {
            _apiHelper = apiHelper;
        }

        public async Task<List<WorkItemModel>> GetAll()
        {
            using HttpResponseMessage response = await _apiHelper.ApiClient.GetAsync("/api/WorkItem");
            // A non-2xx status skips deserialization. The thrown Exception holds only
            // ReasonPhrase, so callers get the status text but not the numeric code or the
            // response body.
            if (response.IsSuccessStatusCode)
            {
                // ReadAsAsync comes from the System.Net.Http.Formatting extensions, which map the
                // JSON array onto WorkItemModel instances.
                List<WorkItemModel> result = await response.Content.ReadAsAsync<List<WorkItemModel>>();
                return result;
            }
            else
            {
                throw new Exception(response.ReasonPhrase);
            }
        }

        /// <summary>
        /// Only the route differs from GetAll; the server decides which items count as active.
        /// </summary>
        public async Task<List<WorkItemModel>> GetActive()
        {
            using HttpResponseMessage response = await _apiHelper.ApiClient.GetAsync("/api/WorkItem/GetActive");
            if (response.IsSuccessStatusCode)
            {
                List<WorkItemModel> result = await response.Content.ReadAsAsync<List<WorkItemModel>>();
                return result;
            }
            else
            {
                throw new Exception(response.ReasonPhrase);
            }
        }

        /// <summary>
        /// Same GET-and-deserialize shape as GetAll, but on the GetRental route.
        /// </summary>
        public async Task<List<WorkItemModel>> GetRental()
        {
            using HttpResponseMessage response = await _apiHelper.ApiClient.GetAsync("/api/WorkItem/GetRental");
            if (response.IsSuccessStatusCode)
            {
                List<WorkItemModel> result = await response.Content.ReadAsAsync<List<WorkItemModel>>();
                return result;
            }
            else
            {
                throw new Exception(response.ReasonPhrase);
            }
        }

        public async Task<bool> CreateWorkItem(WorkItemModel model)
        {
            // The create body has no Id; only EditWorkItem sends one. The anonymous property names
            // become the JSON keys, as in {"Project":…,"ClientId":3,"Archived":false}.
            var data = new
            {
                Project = model.Project,
                ClientId = model.ClientId,
                Archived = model.Archived,
            };

            using HttpResponseMessage response = await _apiHelper.ApiClient.PostAsJsonAsync("/api/WorkItem/Create", data);
            if (response.IsSuccessStatusCode)
            {
                // The reply body is read as a bool, so a 2xx response whose body is false returns
                // false instead of throwing.
                var result = await response.Content.ReadAsAsync<bool>();
                return result;
            }
            else
            {
                throw new Exception(response.ReasonPhrase);
            }
        }

        public async Task<bool> EditWorkItem(WorkItemModel model)
        {
            // Same fields as CreateWorkItem, plus Id.
            var data = new
            {
                Id = model.Id,
                Project = model.Project,
                ClientId = model.ClientId,
                Archived = model.Archived,
            };

            using HttpResponseMessage response = await _apiHelper.ApiClient.PostAsJsonAsync("/api/WorkItem/Edit", data);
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

        public async Task<WorkItemModel> GetWorkItemById(int Id)
        {
            // Wrapping Id in an object makes the POST body JSON such as {"Id":12} rather than a
            // bare number.
            var data = new
            {
                Id
            };

            using HttpResponseMessage response = await _apiHelper.ApiClient.PostAsJsonAsync("/api/WorkItem/GetById", data);

            if (response.IsSuccessStatusCode)
            {
                if (response.Content == null)
                {
                    return null;    //Work Item doesn't exist - so return null
                }

                var result = await response.Content.ReadAsAsync<WorkItemModel>();
                return result;
            }
            else
            {
                throw new Exception(response.ReasonPhrase);
            }
        }

        /// <summary>
        /// Returns ItemModel entries rather than WorkItemModel for the given work item Id. It uses
        /// the same POST, null check and throw pattern as GetWorkItemById.
        /// </summary>
        public async Task<List<ItemModel>> GetAssignedItems(int Id)
        {
            var data = new
            {
                Id
            };
            using HttpResponseMessage response = await _apiHelper.ApiClient.PostAsJsonAsync("/api/WorkItem/GetAssignedItems", data);

            if (response.IsSuccessStatusCode)
            {
                if (response.Content == null)
                {
                    return null;    //Work Item doesn't exist - so return null
                }

                var result = await response.Content.ReadAsAsync<List<ItemModel>>();
                return result;
            }
            else
            {
                throw new Exception(response.ReasonPhrase);
            }
        }
    }
}
