/*
 * Client for the vehicle checklist routes, using the shared IAPIHelper client in _apiHelper for
 * every call. Reads fetch a CheckListModel, checklists within a date range, a single checklist by
 * checklist id or by vehicle id, and corrective actions for an id. Writes create a checklist or
 * edit its corrective actions and return the bool the server sends back. Each call serializes an
 * anonymous object as JSON, deserializes the body on a success status, and otherwise throws an
 * Exception holding only the reason phrase.
 */
using HelperLibrary.API.Interfaces;
using HelperLibrary.Models;

namespace HelperLibrary.API
{
    public class VehicleCheckListEndpoint : IVehicleCheckListEndpoint
    {
        /// <summary>
        /// Injected once; its ApiClient carries all requests.
        /// </summary>
        private readonly IAPIHelper _apiHelper;

        public VehicleCheckListEndpoint(IAPIHelper apiHelper)
        {
            _apiHelper = apiHelper;
        }

        public async Task<CheckListModel> GetVehicleCheckList()
        {
            // GET with no body; a success response is deserialized into one CheckListModel.
            using (HttpResponseMessage response = await _apiHelper.ApiClient.GetAsync("/api/GetRequiredItemsforVehicleCheckList"))
            {
                if (response.IsSuccessStatusCode)
                {
                    CheckListModel result = await response.Content.ReadAsAsync<CheckListModel>();
                    return result;
                }
                else
                {
                    throw new Exception(response.ReasonPhrase);
                }
            }
        }
        public async Task<bool> CreateVehicleCheckList(VehicleCheckListModel model)
        {
            // Ten fields are sent and Id is not among them, while EditCorrectiveActions sends
            // these same fields plus Id.
            var data = new
            {
                model.ChecklistItems,
                model.InspectionDate,
                model.Comments,
                model.DamageDescription,
                model.DamagePhotoPath,
                model.DamageReportedTo,
                model.Kms,
                model.NextServiceKms,
                model.OperatorId,
                model.Vehicle
            };
            using (HttpResponseMessage response = await _apiHelper.ApiClient.PostAsJsonAsync("/api/CreateVehicleCheckList", data))
            {
                if (response.IsSuccessStatusCode)
                {
                    // The result is the bool in the response body, not the status code.
                    bool result = await response.Content.ReadAsAsync<bool>();
                    return result;
                }
                else
                {
                    throw new Exception(response.ReasonPhrase);
                }
            }
        }
        public async Task<List<VehicleCheckListModel>> GetAllVehicleCheckLists(DateTime start, DateTime end)
        {
            // The range is renamed to FromDate and ToDate, so the body is {"FromDate": start,
            // "ToDate": end}; no filtering happens here, as the list is returned as received.
            var data = new
            {
                FromDate = start,
                ToDate = end
            };
            using (HttpResponseMessage response = await _apiHelper.ApiClient.PostAsJsonAsync("/api/GetAllVehicleCheckLists", data))
            {
                if (response.IsSuccessStatusCode)
                {
                    List<VehicleCheckListModel> result = await response.Content.ReadAsAsync<List<VehicleCheckListModel>>();
                    return result;
                }
                else
                {
                    throw new Exception(response.ReasonPhrase);
                }
            }
        }

        public async Task<VehicleCheckListModel> GetVehicleCheckListById(int Id)
        {
            // The body is {"Id": value} for an int id; the trailing comma in the initializer is
            // allowed and adds nothing.
            var data = new
            {
                Id,
            };
            using (HttpResponseMessage response = await _apiHelper.ApiClient.PostAsJsonAsync("/api/GetVehicleCheckListById", data))
            {
                if (response.IsSuccessStatusCode)
                {
                    // There is no Content null check here, unlike the lookups in the vehicle
                    // endpoint; the body is deserialized directly.
                    VehicleCheckListModel result = await response.Content.ReadAsAsync<VehicleCheckListModel>();
                    return result;
                }
                else
                {
                    throw new Exception(response.ReasonPhrase);
                }
            }
        }
        public async Task<VehicleCheckListModel> GetVehicleCheckListByVehicleId(int Id)
        {
            // Same body shape as GetVehicleCheckListById, but posted to the by-vehicle route, and
            // a single checklist comes back.
            var data = new
            {
                Id,
            };
            using (HttpResponseMessage response = await _apiHelper.ApiClient.PostAsJsonAsync("/api/GetVehicleCheckListByVehicleId", data))
            {
                if (response.IsSuccessStatusCode)
                {
                    VehicleCheckListModel result = await response.Content.ReadAsAsync<VehicleCheckListModel>();
                    return result;
                }
                else
                {
                    throw new Exception(response.ReasonPhrase);
                }
            }
        }
        public async Task<List<VehicleCheckListModel>> GetVehicleCorrectiveActionsById(int Id)
        {
            // Returns a list of checklists for the given Id rather than a single one.
            var data = new
            {
                Id,
            };
            using (HttpResponseMessage response = await _apiHelper.ApiClient.PostAsJsonAsync("/api/GetVehicleCorrectiveActionsById", data))
            {
                if (response.IsSuccessStatusCode)
                {
                    List<VehicleCheckListModel> result = await response.Content.ReadAsAsync<List<VehicleCheckListModel>>();
                    return result;
                }
                else
                {
                    throw new Exception(response.ReasonPhrase);
                }
            }
        }
        public async Task<bool> EditCorrectiveActions(VehicleCheckListModel model)
        {
            // Sends the full checklist including Id, so the server receives every field, not just
            // the corrective-action ones.
            var data = new
            {
                model.Id,
                model.Comments,
                model.ChecklistItems,
                model.DamageDescription,
                model.DamagePhotoPath,
                model.DamageReportedTo,
                model.InspectionDate,
                model.Kms,
                model.NextServiceKms,
                model.OperatorId,
                model.Vehicle
            };
            using (HttpResponseMessage response = await _apiHelper.ApiClient.PostAsJsonAsync("/api/EditCorrectiveActions", data))
            {
                if (response.IsSuccessStatusCode)
                {
                    // As with creation, the bool from the body is the result.
                    bool result = await response.Content.ReadAsAsync<bool>();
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
