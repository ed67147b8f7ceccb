/*
 * Client-side wrapper around a timesheet web API. Each public method builds a request, sends it
 * through the HttpClient exposed by the injected IAPIHelper, and turns the response body into
 * models. The four pay-period reads use GET with no body. Every other call POSTs an anonymous
 * object serialized as JSON, and that object carries only the members listed in it. All methods
 * follow one shape: await the response inside a using block, deserialize with ReadAsAsync on a
 * success status, and otherwise throw a plain Exception built from the reason phrase. The class
 * keeps no state beyond the helper reference and imposes no call order of its own.
 */
using HelperLibrary.API.Interfaces;
using HelperLibrary.Models;

namespace HelperLibrary.API
{
    /// <summary>
    /// Implements ITimesheetEndpoint with no caching, so every call goes to the server and returns
    /// newly deserialized objects.
    /// </summary>
    public class TimesheetEndpoint : ITimesheetEndpoint
    {
        /// <summary>
        /// The only field; ApiClient is read from it on each call, so whatever client the helper
        /// exposes at that moment is the one used.
        /// </summary>
        private readonly IAPIHelper _apiHelper;
        /// <summary>
        /// A null helper is stored as is and only fails on the first request, when reading
        /// ApiClient throws a NullReferenceException.
        /// </summary>
        public TimesheetEndpoint(IAPIHelper apiHelper)
        {
            _apiHelper = apiHelper;
        }

        /// <summary>
        /// The request carries no date, query or body, so whatever selection the returned list
        /// reflects is made on the server; this route sits outside the Timesheet path used by the
        /// other pay-period reads.
        /// </summary>
        public async Task<List<PayPeriodModel>> GetPayPeriodsByDate()
        {
            // Disposal at the end of the using block happens only after ReadAsAsync has completed,
            // so the returned list no longer depends on the response object.
            using (HttpResponseMessage response = await _apiHelper.ApiClient.GetAsync("/api/GetPayPeriodsByDate"))
            {
                // IsSuccessStatusCode covers 200 through 299; any other status, including a
                // redirect the handler did not follow, goes to the throw branch.
                if (response.IsSuccessStatusCode)
                {
                    // A body that cannot be deserialized into the list throws from this call, not
                    // from the else branch, so callers can receive exceptions other than the one
                    // thrown below.
                    List<PayPeriodModel> result = await response.Content.ReadAsAsync<List<PayPeriodModel>>();
                    return result;
                }
                else
                {
                    // Callers get a base Exception whose message is only the reason phrase; the
                    // status code and the response body are not carried along.
                    throw new Exception(response.ReasonPhrase);
                }
            }
        }
        /// <summary>
        /// Same GET-and-deserialize pattern as GetPayPeriodsByDate with a different route; a JSON
        /// empty array yields an empty list, and a JSON null yields null.
        /// </summary>
        public async Task<List<PayPeriodModel>> GetCurrentPayPeriods()
        {
            using (HttpResponseMessage response = await _apiHelper.ApiClient.GetAsync("/api/Timesheet/GetCurrentPayPeriods"))
            {
                if (response.IsSuccessStatusCode)
                {
                    List<PayPeriodModel> result = await response.Content.ReadAsAsync<List<PayPeriodModel>>();
                    return result;
                }
                else
                {
                    throw new Exception(response.ReasonPhrase);
                }
            }
        }
        /// <summary>
        /// Identical to GetCurrentPayPeriods apart from the route.
        /// </summary>
        public async Task<List<PayPeriodModel>> GetAllPayPeriods()
        {
            using (HttpResponseMessage response = await _apiHelper.ApiClient.GetAsync("/api/Timesheet/GetAllPayPeriods"))
            {
                if (response.IsSuccessStatusCode)
                {
                    List<PayPeriodModel> result = await response.Content.ReadAsAsync<List<PayPeriodModel>>();
                    return result;
                }
                else
                {
                    throw new Exception(response.ReasonPhrase);
                }
            }
        }

        /// <summary>
        /// Identical to GetCurrentPayPeriods apart from the route.
        /// </summary>
        public async Task<List<PayPeriodModel>> GetAllPreviousPayPeriods()
        {
            using (HttpResponseMessage response = await _apiHelper.ApiClient.GetAsync("/api/Timesheet/GetAllPreviousPayPeriods"))
            {
                if (response.IsSuccessStatusCode)
                {
                    List<PayPeriodModel> result = await response.Content.ReadAsAsync<List<PayPeriodModel>>();
                    return result;
                }
                else
                {
                    throw new Exception(response.ReasonPhrase);
                }
            }
        }

        /// <summary>
        /// The body has two members, payPeriodId and userId, named after the parameters; a null
        /// userId is still sent, as a JSON null.
        /// </summary>
        public async Task<TimesheetModel> GetTimesheet(int payPeriodId, string userId)
        {
            var data = new
            {
                payPeriodId,
                userId
            };
            // PostAsJsonAsync serializes the anonymous object, whose member names come from the
            // projected variables, so renaming a parameter changes the field name the server
            // receives.
            using (HttpResponseMessage response = await _apiHelper.ApiClient.PostAsJsonAsync("/api/Timesheet/GetTimesheet", data))
            {
                if (response.IsSuccessStatusCode)
                {
                    TimesheetModel result = await response.Content.ReadAsAsync<TimesheetModel>();
                    return result;
                }
                else
                {
                    throw new Exception(response.ReasonPhrase);
                }
            }
        }
        /// <summary>
        /// Each PayPeriodModel in the list is serialized in full; the reply is a list of
        /// timesheets, and nothing here pairs them with the periods sent or checks that their
        /// counts agree.
        /// </summary>
        public async Task<List<TimesheetModel>> GetTimesheetList(List<PayPeriodModel> payPeriods, string userId )
        {
            var data = new
            {
                payPeriods,
                userId
            };
            using (HttpResponseMessage response = await _apiHelper.ApiClient.PostAsJsonAsync("/api/Timesheet/GetTimesheetList", data))
            {
                if (response.IsSuccessStatusCode)
                {
                    List<TimesheetModel> result = await response.Content.ReadAsAsync<List<TimesheetModel>>();
                    return result;
                }
                else
                {
                    throw new Exception(response.ReasonPhrase);
                }
            }
        }

        /// <summary>
        /// Flattens ten filter and paging members of parameters into the body; a null argument
        /// throws a NullReferenceException before any request. Only these ten members are sent, so
        /// a new property on TimesheetDetailParameters has no effect until it is listed here and in
        /// both summary methods, which repeat this projection.
        /// </summary>
        public async Task<List<TimesheetDetailParameters>> GetAllTimesheets(TimesheetDetailParameters parameters)
        {
            var data = new
            {
                parameters.StartDate,
                parameters.EndDate,
                parameters.ClientId,
                parameters.WorkTaskId,
                parameters.WorkSiteId,
                parameters.CrewMemberId,
                parameters.CrewLeadId,
                parameters.PageNumber,
                parameters.PageSize,
                parameters.GetPersonalVehicle
            };
            using (HttpResponseMessage response = await _apiHelper.ApiClient.PostAsJsonAsync("/api/Timesheet/GetAllTimesheets", data))
            {
                if (response.IsSuccessStatusCode)
                {
                    // The reply is read as the same type that carries the filter, so JSON fields
                    // with no matching member are dropped during deserialization.
                    List<TimesheetDetailParameters> result = await response.Content.ReadAsAsync<List<TimesheetDetailParameters>>();
                    return result;
                }
                else
                {
                    throw new Exception(response.ReasonPhrase);
                }
            }
        }

        /// <summary>
        /// Sends the same ten-member body as GetAllTimesheets, including PageNumber and PageSize,
        /// but reads back a single summary object instead of a list.
        /// </summary>
        public async Task<TimesheetSummaryModel> GetTimesheetSummary(TimesheetDetailParameters parameters)
        {
            var data = new
            {
                parameters.StartDate,
                parameters.EndDate,
                parameters.ClientId,
                parameters.WorkTaskId,
                parameters.WorkSiteId,
                parameters.CrewMemberId,
                parameters.CrewLeadId,
                parameters.PageNumber,
                parameters.PageSize,
                parameters.GetPersonalVehicle
            };
            using (HttpResponseMessage response = await _apiHelper.ApiClient.PostAsJsonAsync("/api/Timesheet/GetTimesheetSummary", data))
            {
                if (response.IsSuccessStatusCode)
                {
                    TimesheetSummaryModel result = await response.Content.ReadAsAsync<TimesheetSummaryModel>();
                    return result;
                }
                else
                {
                    throw new Exception(response.ReasonPhrase);
                }
            }
        }

        /// <summary>
        /// Sends the same body as GetTimesheetList; only the route differs, so any difference in
        /// results comes from the server action behind it.
        /// </summary>
        public async Task<List<TimesheetModel>> GetEmployeeTimesheetList(List<PayPeriodModel> payPeriods, string userId)
        {
            var data = new
            {
                payPeriods,
                userId
            };
            using (HttpResponseMessage response = await _apiHelper.ApiClient.PostAsJsonAsync("/api/Timesheet/GetEmployeeTimesheetList", data))
            {
                if (response.IsSuccessStatusCode)
                {
                    List<TimesheetModel> result = await response.Content.ReadAsAsync<List<TimesheetModel>>();
                    return result;
                }
                else
                {
                    throw new Exception(response.ReasonPhrase);
                }
            }
        }

        /// <summary>
        /// Mirrors GetTimesheetSummary, posting the identical ten-member body to the employee
        /// summary route.
        /// </summary>
        public async Task<TimesheetSummaryModel> GetEmployeeTimesheetSummary(TimesheetDetailParameters parameters)
        {
            var data = new
            {
                parameters.StartDate,
                parameters.EndDate,
                parameters.ClientId,
                parameters.WorkTaskId,
                parameters.WorkSiteId,
                parameters.CrewMemberId,
                parameters.CrewLeadId,
                parameters.PageNumber,
                parameters.PageSize,
                parameters.GetPersonalVehicle
            };
            using (HttpResponseMessage response = await _apiHelper.ApiClient.PostAsJsonAsync("/api/Timesheet/GetEmployeeTimesheetSummary", data))
            {
                if (response.IsSuccessStatusCode)
                {
                    TimesheetSummaryModel result = await response.Content.ReadAsAsync<TimesheetSummaryModel>();
                    return result;
                }
                else
                {
                    throw new Exception(response.ReasonPhrase);
                }
            }
        }

        /// <summary>
        /// Sends six timesheet members, TimesheetOps among them, and returns the timesheet the
        /// server sends back as a new object; the argument itself is not updated.
        /// </summary>
        public async Task<TimesheetModel> AddTimesheet(TimesheetModel timesheet)
        {
            var data = new
            {
                timesheet.Id,
                timesheet.PayPeriod,
                timesheet.CrewLeadId,
                timesheet.Status,
                timesheet.TimesheetDetails,
                timesheet.TimesheetOps
            };
            using (HttpResponseMessage response = await _apiHelper.ApiClient.PostAsJsonAsync("/api/Timesheet/AddTimesheet", data))
            {
                if (response.IsSuccessStatusCode)
                {
                    TimesheetModel result = await response.Content.ReadAsAsync<TimesheetModel>();
                    return result;
                }
                else
                {
                    throw new Exception(response.ReasonPhrase);
                }
            }
        }

        /// <summary>
        /// The body matches the one in EditTimesheetDetail except that HaPrice is absent. The
        /// server's bool is returned unchanged, so a false reply arrives as a normal result and
        /// only a non-success status throws.
        /// </summary>
        public async Task<bool> DeleteTimesheetDetail(TimesheetDetailModel detail)
        {
            var data = new
            {
                detail.Id,
                detail.BlockType,
                detail.BillingUnit,
                detail.WorkTask,
                detail.Date,
                detail.VehicleUse,
                detail.Hours,
                detail.CrewMember,
                detail.BillingType,
                detail.Client,
                detail.Worksite,
                detail.DailyHa,
                detail.TimesheetId,
                detail.TimesheetItems,
                detail.Notes,
                detail.RentalList,
                detail.OpsRecordId
            };
            using (HttpResponseMessage response = await _apiHelper.ApiClient.PostAsJsonAsync("/api/Timesheet/DeleteDetail", data))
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

        /// <summary>
        /// Sends eighteen members, the seventeen used by DeleteTimesheetDetail plus HaPrice, and
        /// returns the detail the server replies with rather than the one passed in.
        /// </summary>
        public async Task<TimesheetDetailModel> EditTimesheetDetail(TimesheetDetailModel detail)
        {
            var data = new
            {
                detail.Id,
                detail.BlockType,
                detail.BillingUnit,
                detail.WorkTask,
                detail.Date,
                detail.VehicleUse,
                detail.Hours,
                detail.CrewMember,
                detail.BillingType,
                detail.Client,
                detail.Worksite,
                detail.DailyHa,
                detail.HaPrice,
                detail.TimesheetId,
                detail.TimesheetItems,
                detail.Notes,
                detail.RentalList,
                detail.OpsRecordId
            };
            using (HttpResponseMessage response = await _apiHelper.ApiClient.PostAsJsonAsync("/api/Timesheet/EditDetail", data))
            {
                if (response.IsSuccessStatusCode)
                {
                    TimesheetDetailModel result = await response.Content.ReadAsAsync<TimesheetDetailModel>();
                    return result;
                }
                else
                {
                    throw new Exception(response.ReasonPhrase);
                }
            }
        }

        /// <summary>
        /// Sends five members and leaves out the TimesheetOps that AddTimesheet includes; as with
        /// deletion, a false reply is returned, not thrown.
        /// </summary>
        public async Task<bool> SubmitTimesheet(TimesheetModel timesheet)
        {
            var data = new
            {
                timesheet.Id,
                timesheet.PayPeriod,
                timesheet.CrewLeadId,
                timesheet.Status,
                timesheet.TimesheetDetails
            };
            using (HttpResponseMessage response = await _apiHelper.ApiClient.PostAsJsonAsync("/api/Timesheet/SubmitTimesheet", data))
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
        /// The id list and both flags go out under the names detailIds, updated and invoice. An
        /// empty list is still posted, and the server's reply is returned as received.
        /// </summary>
        public async Task<List<TimesheetDetailModel>> UpdateTimesheetDetailStatus(List<int> detailIds, bool updated, bool invoice)
        {
            var data = new
            {
                detailIds,
                updated,
                invoice
            };
            using (HttpResponseMessage response = await _apiHelper.ApiClient.PostAsJsonAsync("/api/Timesheet/UpdateTimesheetDetailStatus", data))
            {
                if (response.IsSuccessStatusCode)
                {
                    List<TimesheetDetailModel> result = await response.Content.ReadAsAsync<List<TimesheetDetailModel>>();
                    return result;
                }
                else
                {
                    throw new Exception(response.ReasonPhrase);
                }
            }
        }

        /// <summary>
        /// Only model.Id is sent, wrapped in an object with a single Id member; a null model throws
        /// before any request is made.
        /// </summary>
        public async Task<List<PayrollReportModel>> GetPayrollReport(PayPeriodModel model)
        {
            var data = new
            {
                Id = model.Id
            };
            using (HttpResponseMessage response = await _apiHelper.ApiClient.PostAsJsonAsync("/api/Timesheet/GetPayrollList", data))
            {
                if (response.IsSuccessStatusCode)
                {
                    List<PayrollReportModel> result = await response.Content.ReadAsAsync<List<PayrollReportModel>>();
                    return result;
                }
                else
                {
                    throw new Exception(response.ReasonPhrase);
                }
            }
        }
        /// <summary>
        /// Posts the ids as a timesheetIds array and returns the user list the server replies with;
        /// an empty or null list is still sent.
        /// </summary>
        public async Task<List<UserModel>> GetRemovedUsers(List<int> timesheetIds)
        {
            var data = new
            {
                timesheetIds
            };
            // This route has no leading slash, so under standard URI resolution it is resolved
            // against the base address's path, while routes starting with a slash replace that
            // path; the two forms give the same URL when the base address is just the host.
            using (HttpResponseMessage response = await _apiHelper.ApiClient.PostAsJsonAsync("api/Timesheet/GetRemovedUsers", data))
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

        public async Task<UserModel> GetUserById(string Id)
        {
            var data = new
            {
                Id,
                EmailAddress = ""
            };

            // This route also lacks a leading slash, so the URI resolution note on GetRemovedUsers
            // applies here too.
            using (HttpResponseMessage response = await _apiHelper.ApiClient.PostAsJsonAsync("api/Timesheet/Admin/GetUserById", data))
            {
                if (response.IsSuccessStatusCode)
                {
                    // A success response with no content object returns null here instead of
                    // reading from it; a body that is a JSON null also ends as null, through
                    // deserialization below.
                    if (response.Content == null)
                    {
                        return null;
                    }
                    UserModel result = await response.Content.ReadAsAsync<UserModel>();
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
