/*
 * Wraps the report calls of a web API behind IReportEndpoint and sends them all through the shared
 * HttpClient exposed by the injected IAPIHelper. Each method either issues a GET with no body or
 * POSTs an anonymous object serialized as JSON. It then awaits the response and, on a success
 * status, deserializes the body into the method's model type. A non-success status becomes a plain
 * Exception that carries only the HTTP reason phrase. The helper is the only state the methods
 * share, so they may be called in any order.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;
using HelperLibrary.API.Interfaces;
using HelperLibrary.Models;

namespace HelperLibrary.API
{
    public class ReportEndpoint : IReportEndpoint
    {
        /// <summary>
        /// Every request goes through this helper's ApiClient, and the relative "/api/..." paths
        /// below only resolve if that HttpClient has a base address.
        /// </summary>
        private readonly IAPIHelper _apiHelper;

        public ReportEndpoint(IAPIHelper apiHelper)
        {
            _apiHelper = apiHelper;
        }

        public async Task<List<DetailedPayrollReportModel>> GetDetailedPayrollReport(PayPeriodModel model)
        {
            // The anonymous members take the model's property names (Id, StartDate, EndDate), and
            // those names become the JSON property names, so renaming them changes what the server
            // receives.
            var data = new
            {
                model.Id,
                model.StartDate,
                model.EndDate,
            };

            // The using block disposes the response only after ReadAsAsync has finished, so the
            // returned list is already fully read into memory.
            using (HttpResponseMessage response = await _apiHelper.ApiClient.PostAsJsonAsync("/api/Report/GetDetailedPayrollList", data))
            {
                if (response.IsSuccessStatusCode)
                {
                    var result = await response.Content.ReadAsAsync<List<DetailedPayrollReportModel>>();
                    return result;
                }
                else
                {
                    // The status code and the response body are dropped here, so the reason phrase
                    // is the only detail a caller can inspect.
                    throw new Exception(response.ReasonPhrase);
                }
            }
        }

        public async Task<List<ClientTaskReportModel>> GetClientTaskList(int ClientId, DateTime startDate, DateTime endDate)
        {
            // Here the names come from the parameters, so the JSON carries "ClientId" with a
            // capital C next to "startDate" and "endDate", and renaming a parameter changes the
            // request.
            var data = new
            {
                ClientId,
                startDate,
                endDate
            };

            using (HttpResponseMessage response = await _apiHelper.ApiClient.PostAsJsonAsync("/api/Report/GetClientTaskList", data))
            {
                if (response.IsSuccessStatusCode)
                {
                    var result = await response.Content.ReadAsAsync<List<ClientTaskReportModel>>();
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
            // Plain GET with nothing to send, so no request body is built.
            using (HttpResponseMessage response = await _apiHelper.ApiClient.GetAsync("/api/Report/GetActiveClients"))
            {
                if (response.IsSuccessStatusCode)
                {
                    var result = await response.Content.ReadAsAsync<List<ClientModel>>();

                    return result;
                }
                else
                {
                    throw new Exception(response.ReasonPhrase);
                }
            }
        }

        /// <summary>
        /// The result maps string keys to DateTime values exactly as the server returns them, and
        /// the keys are whatever names the server chooses.
        /// </summary>
        public async Task<Dictionary<string, DateTime>> GetClientDates(int clientId)
        {
            var data = new
            {
                clientId
            };
            using (HttpResponseMessage response = await _apiHelper.ApiClient.PostAsJsonAsync("/api/Report/GetClientDates", data))
            {
                if (response.IsSuccessStatusCode)
                {
                    // Each JSON property in the response becomes one dictionary entry; for
                    // example, two date properties give two keys.
                    var result = await response.Content.ReadAsAsync<Dictionary<string, DateTime>>();
                    return result;
                }
                else
                {
                    throw new Exception(response.ReasonPhrase);
                }
            }
        }

        public async Task<List<BlockTypeModel>> GetActiveBlockTypes(int clientId)
        {
            using (HttpResponseMessage response = await _apiHelper.ApiClient.GetAsync("/api/Report/GetActiveBlockTypes"))
            {
                if (response.IsSuccessStatusCode)
                {
                    var result = await response.Content.ReadAsAsync<List<BlockTypeModel>>();

                    return result;
                }
                else
                {
                    throw new Exception(response.ReasonPhrase);
                }
            }
        }

        //get block summary report by client name
        public async Task<List<BlockReportModel>> GetSummaryByClient(int clientId, string clientName)
        {
            // Sends both the id and the display name of the client under the JSON names clientId
            // and clientName.
            var data = new
            {
                clientId,
                clientName
            };
            using (HttpResponseMessage response = await _apiHelper.ApiClient.PostAsJsonAsync("/api/Report/GetSummaryByClient", data))
            {
                if (response.IsSuccessStatusCode)
                {
                    var result = await response.Content.ReadAsAsync<List<BlockReportModel>>();
                    return result;
                }
                else
                {
                    throw new Exception(response.ReasonPhrase);
                }
            }
        }

        public async Task<List<BlockReportModel>> GetSummaryByWorksiteType(int clientId, string clientName, int blockTypeId, string blockTypeName)
        {
            // The body carries four values: the client's id and name, plus the block type's id and
            // name.
            var data = new
            {
                clientId,
                clientName,
                blockTypeId,
                blockTypeName
            };

            using (HttpResponseMessage response = await _apiHelper.ApiClient.PostAsJsonAsync("/api/Report/GetSummaryByWorksiteType", data))
            {
                if (response.IsSuccessStatusCode)
                {
                    var result = await response.Content.ReadAsAsync<List<BlockReportModel>>();
                    return result;
                }
                else
                {
                    throw new Exception(response.ReasonPhrase);
                }
            }
        }

        public async Task<PagedList<TimesheetDetailModel>> GetTimesheetDetails(TimesheetDetailParameters parameters)
        {
            // String interpolation calls the parameters object's ToString, so the last URL segment
            // is exactly whatever text TimesheetDetailParameters produces for itself.
            using (HttpResponseMessage response = await _apiHelper.ApiClient.GetAsync($"/api/Report/GetTimesheetDetails/{parameters}"))
            {
                if (response.IsSuccessStatusCode)
                {
                    // The body is read straight into PagedList<TimesheetDetailModel>, so the
                    // response JSON must match that type's shape for the read to succeed.
                    var result = await response.Content.ReadAsAsync<PagedList<TimesheetDetailModel>>();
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
