/*
 * Client for the vehicle routes, sending every request through the shared IAPIHelper client in
 * _apiHelper. GET routes return all vehicles or per-vehicle summaries of the latest checklists.
 * POST routes create or edit a vehicle and look one up by its id or by the user id held in its
 * User field. Bodies are anonymous objects serialized as JSON, success responses are deserialized
 * into the return type, and any other status becomes an Exception with the reason phrase.
 */
using HelperLibrary.API.Interfaces;
using HelperLibrary.Models;

namespace HelperLibrary.API
{
    public class VehicleEndpoint : IVehicleEndpoint
    {
        /// <summary>
        /// Injected once; all routes use its ApiClient.
        /// </summary>
        private readonly IAPIHelper _apiHelper;

        public VehicleEndpoint(IAPIHelper apiHelper)
        {
            _apiHelper = apiHelper;
        }

        public async Task<List<VehicleModel>> GetAll()
        {
            // Returns the list exactly as the server sends it, with no filtering on Archived here.
            using (HttpResponseMessage response = await _apiHelper.ApiClient.GetAsync("/api/Vehicle"))
            {
                if (response.IsSuccessStatusCode)
                {
                    List<VehicleModel> result = await response.Content.ReadAsAsync<List<VehicleModel>>();
                    return result;
                }
                else
                {
                    throw new Exception(response.ReasonPhrase);
                }
            }
        }
        public async Task<List<VehicleSummary>> GetLatestChecklists()
        {
            using (HttpResponseMessage response = await _apiHelper.ApiClient.GetAsync("/api/Vehicle/GetLatestChecklists"))
            {
                if (response.IsSuccessStatusCode)
                {
                    // Deserialized into VehicleSummary rather than VehicleModel, a separate shape
                    // for the latest-checklist view.
                    List<VehicleSummary> result = await response.Content.ReadAsAsync<List<VehicleSummary>>();
                    return result;
                }
                else
                {
                    throw new Exception(response.ReasonPhrase);
                }
            }
        }
        public async Task<bool> CreateVehicle(VehicleModel model)
        {
            // Eight fields are sent with no Id; EditVehicle sends the same eight plus Id.
            var data = new
            {
                model.UnitNumber,
                model.License,
                model.Personal,
                model.KmRate,
                model.DayRate,
                model.StartKm,
                model.Archived,
                model.User
            };
            using (HttpResponseMessage response = await _apiHelper.ApiClient.PostAsJsonAsync("/api/Vehicle/Create", data))
            {
                if (response.IsSuccessStatusCode)
                {
                    // The bool read from the response body decides the result.
                    bool result = await response.Content.ReadAsAsync<bool>();
                    return result;
                }
                else
                {
                    throw new Exception(response.ReasonPhrase);
                }
            }
        }

        public async Task<bool> EditVehicle(VehicleModel model)
        {
            // Id selects the vehicle to edit, and all other fields are sent in full.
            var data = new
            {
                model.Id,
                model.UnitNumber,
                model.License,
                model.Personal,
                model.KmRate,
                model.DayRate,
                model.StartKm,
                model.Archived,
                model.User
            };
            using (HttpResponseMessage response = await _apiHelper.ApiClient.PostAsJsonAsync("/api/Vehicle/Edit", data))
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
        /// The body is just {"Id": n}.
        /// </summary>
        public async Task<VehicleModel> GetVehicleById(int Id)
        {
            var data = new
            {
                Id
            };
            using (HttpResponseMessage response = await _apiHelper.ApiClient.PostAsJsonAsync("/api/Vehicle/GetById", data))
            {
                if (response.IsSuccessStatusCode)
                {
                    // Null is returned only when the response has no Content object; an empty body
                    // is still handed to ReadAsAsync.
                    if (response.Content == null)
                    {
                        return null;
                    }
                    VehicleModel result = await response.Content.ReadAsAsync<VehicleModel>();
                    return result;
                }
                else
                {
                    throw new Exception(response.ReasonPhrase);
                }
            }
        }
        public async Task<VehicleModel> GetVehicleByUserId(string userId)
        {
            // The user id is sent under the key User, the same name that CreateVehicle and
            // EditVehicle use for model.User, giving {"User": userId}.
            var data = new
            {
                User = userId
            };
            using (HttpResponseMessage response = await _apiHelper.ApiClient.PostAsJsonAsync("/api/Vehicle/GetByUserId", data))
            {
                if (response.IsSuccessStatusCode)
                {
                    if (response.Content == null)
                    {
                        return null;
                    }
                    // A single VehicleModel is read, so this lookup yields at most one vehicle for
                    // the user.
                    VehicleModel result = await response.Content.ReadAsAsync<VehicleModel>();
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
