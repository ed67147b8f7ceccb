/*
 * Wraps the server's Checkfront booking routes as typed async calls. Each method packs its
 * arguments into an anonymous object and POSTs it as JSON through the shared HttpClient held by
 * the injected IAPIHelper. It then reads a JSON list back into model objects. The methods share no
 * state apart from that client and can be called in any order. Any non-success status becomes a
 * plain Exception carrying the HTTP reason phrase, so callers have to catch Exception rather than
 * a more specific type.
 */
using HelperLibrary.API.Interfaces;
using HelperLibrary.Models;
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;

namespace HelperLibrary.API
{
    public class CheckfrontEndpoint : ICheckfrontEndpoint
    {
        /// <summary>
        /// Source of the HttpClient. The endpoint never creates or disposes the client itself, only
        /// the responses it receives.
        /// </summary>
        private readonly IAPIHelper _apiHelper;

        public CheckfrontEndpoint(IAPIHelper apiHelper)
        {
            _apiHelper = apiHelper;
        }

        public async Task<List<BookingItem>> GetBookings(int categoryId, DateTime start, DateTime end)
        {
            // The anonymous members become the JSON keys categoryId, start and end, so renaming a
            // parameter changes the key the server sees.
            var data = new {categoryId, start, end};

            // The path starts with a slash and has no api prefix, so it is resolved against the
            // root of the client's base address, not against any path the base address carries.
            using(HttpResponseMessage response = await _apiHelper.ApiClient.PostAsJsonAsync("/Checkfront/GetBookings", data))
            {
                if (response.IsSuccessStatusCode)
                {
                    List<BookingItem> result = await response.Content.ReadAsAsync<List<BookingItem>>();
                    return result;
                }
                else
                {
                    // The using block still disposes the response when this throws.
                    throw new Exception(response.ReasonPhrase);
                }
            }
        }

        public async Task<List<CustomerBookingList>> GetBookingsForCalendar(int categoryId, DateTime start, DateTime end)
        {
            var data = new {categoryId, start, end};

            using(HttpResponseMessage response = await _apiHelper.ApiClient.PostAsJsonAsync("/Checkfront/GetBookingsForCalendar", data))
            {
                if (response.IsSuccessStatusCode)
                {
                    List<CustomerBookingList> result = await response.Content.ReadAsAsync<List<CustomerBookingList>>();
                    return result;
                }
                else
                {
                    throw new Exception(response.ReasonPhrase);
                }
            }
        }

        public async Task<List<BookingCalendarItem>> GetCalendarItems(int categoryId, DateTime start, DateTime end)
        {
            var data = new {categoryId, start, end};

            using(HttpResponseMessage response = await _apiHelper.ApiClient.PostAsJsonAsync("/Checkfront/GetItemCalendar", data))
            {
                if (response.IsSuccessStatusCode)
                {
                    List<BookingCalendarItem> result = await response.Content.ReadAsAsync<List<BookingCalendarItem>>();
                    return result;
                }
                else
                {
                    throw new Exception(response.ReasonPhrase);
                }
            }
        }

        /// <summary>
        /// Sends the same three fields as GetBookings but to a different route, and reads the reply
        /// as a list of BookingItem.
        /// </summary>
        public async Task<List<BookingItem>> CheckBookingFee(int categoryId, DateTime start, DateTime end)
        {
            var data = new {categoryId, start, end};

            using(HttpResponseMessage response = await _apiHelper.ApiClient.PostAsJsonAsync("/Checkfront/CheckBookingFee", data))
            {
                if (response.IsSuccessStatusCode)
                {
                    List<BookingItem> result = await response.Content.ReadAsAsync<List<BookingItem>>();
                    return result;
                }
                else
                {
                    throw new Exception(response.ReasonPhrase);
                }
            }
        }

        /// <summary>
        /// With no arguments, the default userId and includeArchived set to false are sent as they
        /// are. Any filtering is left to the server.
        /// </summary>
        public async Task<List<CampsiteModel>> GetCampsitesForUser(string userId = "", bool includeArchived = false)
        {
            var data = new {userId, includeArchived};

            using(HttpResponseMessage response = await _apiHelper.ApiClient.PostAsJsonAsync("/Checkfront/GetCampsites", data))
            {
                if (response.IsSuccessStatusCode)
                {
                    List<CampsiteModel> result = await response.Content.ReadAsAsync<List<CampsiteModel>>();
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
