/*
 * Client for the vehicle-use routes, sending every request through the shared IAPIHelper client in
 * _apiHelper. It lists all entries, adds one, edits one and fetches one by id; each request
 * serializes the needed fields as JSON, and each non-success status throws an Exception with the
 * reason phrase. Adding returns a VehicleUseModel read from the response body, while editing
 * returns the server's bool.
 */
using HelperLibrary.API.Interfaces;
using HelperLibrary.Models;

namespace HelperLibrary.API
{
    public class VehicleUseEndpoint : IVehicleUseEndpoint
    {
        /// <summary>
        /// Injected once; all calls use its ApiClient.
        /// </summary>
        private readonly IAPIHelper _apiHelper;

        public VehicleUseEndpoint(IAPIHelper apiHelper)
        {
            _apiHelper = apiHelper;
        }

        public async Task<List<VehicleUseModel>> GetAll()
        {
            using (HttpResponseMessage response = await _apiHelper.ApiClient.GetAsync("/api/VehicleUse"))
            {
                if (response.IsSuccessStatusCode)
                {
                    List<VehicleUseModel> result = await response.Content.ReadAsAsync<List<VehicleUseModel>>();
                    return result;
                }
                else
                {
                    throw new Exception(response.ReasonPhrase);
                }
            }
        }
        public async Task<VehicleUseModel> AddVehicleUse(VehicleUseModel model)
        {
            // Only VehicleId, DayPart and DailyKm are sent; the result is read from the response,
            // not from the input model, so any field the server fills in comes from there.
            var data = new
            {
                model.VehicleId,
                model.DayPart,
                model.DailyKm
            };
            using (HttpResponseMessage response = await _apiHelper.ApiClient.PostAsJsonAsync("/api/VehicleUse/AddVehicleUse", data))
            {
                if (response.IsSuccessStatusCode)
                {
                    VehicleUseModel result = await response.Content.ReadAsAsync<VehicleUseModel>();
                    return result;
                }
                else
                {
                    throw new Exception(response.ReasonPhrase);
                }
            }
        }

        public async Task<bool> EditVehicleUse(VehicleUseModel model)
        {
            // The same three fields as AddVehicleUse, plus Id to pick the entry.
            var data = new
            {
                model.Id,
                model.VehicleId,
                model.DayPart,
                model.DailyKm
            };
            using (HttpResponseMessage response = await _apiHelper.ApiClient.PostAsJsonAsync("/api/VehicleUse/Edit", data))
            {
                if (response.IsSuccessStatusCode)
                {
                    // The result is the bool in the response body.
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
        public async Task<VehicleUseModel> GetVehicleUseById(int Id)
        {
            var data = new
            {
                Id
            };
            using (HttpResponseMessage response = await _apiHelper.ApiClient.PostAsJsonAsync("/api/VehicleUse/GetById", data))
            {
                if (response.IsSuccessStatusCode)
                {
                    // Null is returned only when the response has no Content object; otherwise the
                    // body is deserialized.
                    if (response.Content == null)
                    {
                        return null;
                    }
                    VehicleUseModel result = await response.Content.ReadAsAsync<VehicleUseModel>();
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
