/*
 * Carries out IWorkTaskEndpoint over HTTP through the ApiClient held by the injected IAPIHelper,
 * so that client needs a BaseAddress for these relative routes. Listings and billing units use
 * GET. Create, edit and the Id-based lookups POST JSON bodies built from anonymous objects. Each
 * call reads the body only on a 2xx status and otherwise throws an Exception holding the reason
 * phrase. Results pass straight back to the caller with no caching or shared state beyond the
 * helper, so each call costs one HTTP round trip.
 */
using HelperLibrary.API.Interfaces;
using HelperLibrary.Models;

namespace HelperLibrary.API
{
    public class WorkTaskEndpoint : IWorkTaskEndpoint
    {
        /// <summary>
        /// Source of the HttpClient. The instance is shared with whatever else holds the same
        /// IAPIHelper, so its headers and base address apply here too.
        /// </summary>
        private readonly IAPIHelper _apiHelper;

        public WorkTaskEndpoint(IAPIHelper apiHelper)
        {
            _apiHelper = apiHelper;
        }

        /// <summary>
        /// GET on the WorkTasks root. A 2xx response is read as a JSON array of WorkTaskModel.
        /// </summary>
        public async Task<List<WorkTaskModel>> GetAll()
        {
            using HttpResponseMessage response = await _apiHelper.ApiClient.GetAsync("/api/WorkTasks");
            if (response.IsSuccessStatusCode)
            {
                List<WorkTaskModel> result = await response.Content.ReadAsAsync<List<WorkTaskModel>>();
                return result;
            }
            else
            {
                // Only ReasonPhrase reaches the caller; the status code and the error body are
                // dropped.
                throw new Exception(response.ReasonPhrase);
            }
        }

        /// <summary>
        /// Same as GetAll apart from the route. The interpolated string has no placeholders, so the
        /// path is fixed.
        /// </summary>
        public async Task<List<WorkTaskModel>> GetActive()
        {
            using HttpResponseMessage response = await _apiHelper.ApiClient.GetAsync($"/api/WorkTasks/GetActive");
            if (response.IsSuccessStatusCode)
            {
                List<WorkTaskModel> result = await response.Content.ReadAsAsync<List<WorkTaskModel>>();
                return result;
            }
            else
            {
                throw new Exception(response.ReasonPhrase);
            }
        }

        public async Task<bool> CreateWorkTask(WorkTaskModel model)
        {
            // The create body sends TaskName, BlockInfo, Archived and the two default billing
            // fields, but neither Id nor DefaultWorkItems.
            var data = new
            {
                TaskName = model.TaskName,
                BlockInfo = model.BlockInfo,
                Archived = model.Archived,
                DefaultBillingUnit = model.DefaultBillingUnit,
                DefaultBillingType = model.DefaultBillingType,
            };

            using HttpResponseMessage response = await _apiHelper.ApiClient.PostAsJsonAsync("/api/WorkTasks/Create", data);
            if (response.IsSuccessStatusCode)
            {
                // The server's bool reply becomes the result, so a 2xx with false returns false
                // rather than throwing.
                var result = await response.Content.ReadAsAsync<bool>();
                return result;
            }
            else
            {
                throw new Exception(response.ReasonPhrase);
            }
        }

        public async Task<bool> EditWorkTask(WorkTaskModel model)
        {
            // Edit adds Id and DefaultWorkItems to the create fields. Within this class, default
            // work items can therefore be set only through edit, not at creation.
            var data = new
            {
                Id = model.Id,
                TaskName = model.TaskName,
                BlockInfo = model.BlockInfo,
                Archived = model.Archived,
                DefaultBillingUnit = model.DefaultBillingUnit,
                DefaultBillingType = model.DefaultBillingType,
                DefaultWorkItems = model.DefaultWorkItems,
            };

            using HttpResponseMessage response = await _apiHelper.ApiClient.PostAsJsonAsync("/api/WorkTasks/Edit", data);
            if (response.IsSuccessStatusCode)
            {
                // As in create, a false body on a 2xx status returns false.
                var result = await response.Content.ReadAsAsync<bool>();
                return result;
            }
            else
            {
                throw new Exception(response.ReasonPhrase);
            }
        }

        public async Task<WorkTaskModel> GetWorkTaskByID(int Id)
        {
            // The body carries TaskName next to Id; for Id 4 it serializes as
            // {"Id":4,"TaskName":""}.
            var data = new
            {
                Id,
                TaskName = ""
            };

            using HttpResponseMessage response = await _apiHelper.ApiClient.PostAsJsonAsync("/api/WorkTasks/GetById", data);

            if (response.IsSuccessStatusCode)
            {
                if (response.Content == null)
                {
                    return null;    //Work Task doesn't exist - so return null
                }

                // Deserializes a single WorkTaskModel; the caller receives whatever object the
                // server returned for that Id.
                var result = await response.Content.ReadAsAsync<WorkTaskModel>();
                return result;
            }
            else
            {
                throw new Exception(response.ReasonPhrase);
            }
        }
        /// <summary>
        /// Posts to the Client route rather than the WorkTasks routes the other methods use. It
        /// returns WorkTaskItemModel, the same element type as IClientEndpoint.GetDefaultWorkItems,
        /// and sends the Id unchanged as {"Id":n}.
        /// </summary>
        public async Task<List<WorkTaskItemModel>> GetDefaultWorkItems(int Id)
        {
            var data = new
            {
                Id
            };
            using HttpResponseMessage response = await _apiHelper.ApiClient.PostAsJsonAsync("/api/Client/GetDefaultWorkItems", data);

            if (response.IsSuccessStatusCode)
            {
                if (response.Content == null)
                {
                    return null;    //Work Item doesn't exist - so return null
                }

                var result = await response.Content.ReadAsAsync<List<WorkTaskItemModel>>();
                return result;
            }
            else
            {
                throw new Exception(response.ReasonPhrase);
            }
        }

        /// <summary>
        /// Posts {"Id":n} to the WorkTasks GetUnassignedWorkItems route. Its result is a list of
        /// WorkItemModel, where GetDefaultWorkItems returns WorkTaskItemModel.
        /// </summary>
        public async Task<List<WorkItemModel>> GetUnassignedWorkItems(int Id)
        {
            var data = new
            {
                Id
            };
            using HttpResponseMessage response = await _apiHelper.ApiClient.PostAsJsonAsync("/api/WorkTasks/GetUnassignedWorkItems", data);

            if (response.IsSuccessStatusCode)
            {
                if (response.Content == null)
                {
                    return null;    //Work Item doesn't exist - so return null
                }

                var result = await response.Content.ReadAsAsync<List<WorkItemModel>>();
                return result;
            }
            else
            {
                throw new Exception(response.ReasonPhrase);
            }
        }
        /// <summary>
        /// Takes no argument and does a GET on a fixed route, returning the BillingUnit list from
        /// the server.
        /// </summary>
        public async Task<List<BillingUnit>> GetBillingUnits()
        {
            using HttpResponseMessage response = await _apiHelper.ApiClient.GetAsync($"/api/WorkTasks/GetBillingUnits");
            if (response.IsSuccessStatusCode)
            {
                List<BillingUnit> result = await response.Content.ReadAsAsync<List<BillingUnit>>();
                return result;
            }
            else
            {
                throw new Exception(response.ReasonPhrase);
            }
        }
    }
}
