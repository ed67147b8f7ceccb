/*
 * Wraps the server's OpsRecord routes for spray operation records, their pest selections,
 * herbicide signouts and certified users. Each method either sends a GET or posts an anonymous
 * object serialized as JSON. On a 2xx status it deserializes the body into the return type;
 * otherwise it throws a plain Exception carrying the response's reason phrase. The only state is
 * the injected helper, whose ApiClient all the calls share, so the methods do not depend on each
 * other and need no particular calling order. The using blocks dispose each response after its
 * body has been read.
 */
using HelperLibrary.API.Interfaces;
using HelperLibrary.Models;

namespace HelperLibrary.API;

public class OpsRecordEndpoint : IOpsRecordEndpoint
{
    /// <summary>
    /// Supplies the shared HttpClient. The request paths below are relative, so they resolve
    /// against the base address that client carries.
    /// </summary>
    private readonly IAPIHelper _apiHelper;

    /// <summary>
    /// The helper is stored without a null check, so a null helper shows up as a
    /// NullReferenceException on the first request, not here.
    /// </summary>
    public OpsRecordEndpoint(IAPIHelper apiHelper)
    {
        _apiHelper = apiHelper;
    }

    public async Task<List<OpsRecordModel>> GetAll()
    {
        // Plain GET with no body. The response is disposed when the block exits, so the body has
        // to be read inside the block, as it is below.
        using (HttpResponseMessage response = await _apiHelper.ApiClient.GetAsync("/api/OpsRecord"))
        {
            // IsSuccessStatusCode is true for statuses 200 through 299. A 404, for example, takes
            // the else branch and throws with the reason phrase, typically "Not Found".
            if (response.IsSuccessStatusCode)
            {
                // ReadAsAsync chooses a media-type formatter from the response's content type and
                // deserializes the whole body as a list of records.
                var result = await response.Content.ReadAsAsync<List<OpsRecordModel>>();
                return result;
            }
            else
            {
                // A caller receives only the base Exception type and the reason phrase. The
                // numeric status code and the response body are not attached.
                throw new Exception(response.ReasonPhrase);
            }
        }
    }

    public async Task<List<OpsRecordModel>> GetOpsRecordListById(int Id)
    {
        // used for getting the list of OpsRecords to display for a particular timesheet, 
        //ie. all the OpsRecords where OpsRecord.UserId == Timesheet.UserId && OpsRecord.Date == Timesheet.Date
        var data = new { Id = Id };

        // The int Id is wrapped as { Id } and posted, so the id travels in the JSON body, not the
        // URL.
        using (HttpResponseMessage response = await _apiHelper.ApiClient.PostAsJsonAsync("/api/OpsRecord/GetOpsRecordListById", data))
        {
            if (response.IsSuccessStatusCode)
            {
                // This branch runs only when the Content object itself is null. A response with an
                // empty body still has a Content object and goes on to ReadAsAsync.
                if (response.Content == null)
                {
                    return null;
                }
                else
                {
                    var result = await response.Content.ReadAsAsync<List<OpsRecordModel>>();
                    return result;
                }
            }
            else
            {
                throw new Exception(response.ReasonPhrase);
            }
        }

    }

    /// <summary>
    /// The string user id is sent under the key Id, the same payload shape as the int lookup above,
    /// not under a key named UserId.
    /// </summary>
    public async Task<List<OpsRecordModel>> GetOpsRecordListByUser(string userId)
    {
        // used for getting the list of OpsRecords to display for a particular user (for displaying their spray logbook)
        var data = new { Id = userId };

        using (HttpResponseMessage response = await _apiHelper.ApiClient.PostAsJsonAsync("/api/OpsRecord/GetOpsRecordListByUser", data))
        {
            if (response.IsSuccessStatusCode)
            {
                if (response.Content == null)
                {
                    return null;
                }
                else
                {
                    var result = await response.Content.ReadAsAsync<List<OpsRecordModel>>();
                    return result;
                }
            }
            else
            {
                throw new Exception(response.ReasonPhrase);
            }
        }

    }

    /// <summary>
    /// The create payload leaves out Id and Archived, so the caller's values for those two are not
    /// sent. The caller gets back the record the server returns, not the model passed in.
    /// </summary>
    public async Task<OpsRecordModel> CreateOpsRecord(OpsRecordModel model)
    {
        // Fields are copied one by one, so a property added to OpsRecordModel is not sent until it
        // is listed here. SelectedPests goes out under the lower-camel key selectedPests, unlike
        // its neighbours.
        var data = new
        {
            Date = model.Date,
            ClientId = model.ClientId,
            UserId = model.UserId,
            BlockTypeId = model.BlockTypeId,
            BlockId = model.BlockId,
            ProductId = model.ProductId,
            ProductLitres = model.ProductLitres,
            AdjuvantId = model.AdjuvantId,
            AdjuvantLitres = model.AdjuvantLitres,
            AreaTreated = model.AreaTreated,
            Rate = model.Rate,
            MethodId = model.MethodId,
            WindSpeedAm = model.WindSpeedAm,
            WindDirAm = model.WindDirAm,
            TempAm = model.TempAm,
            HumAm = model.HumAm,
            WindSpeedPm = model.WindSpeedPm,
            WindDirPm = model.WindDirPm,
            TempPm = model.TempPm,
            HumPm = model.HumPm,
            PurposeId = model.PurposeId,
            selectedPests = model.SelectedPests
        };

        // Unlike Edit and Delete, this route's reply is read as a full OpsRecordModel, not a bool.
        using (HttpResponseMessage response = await _apiHelper.ApiClient.PostAsJsonAsync("/api/OpsRecord/Create", data))
        {
            if (response.IsSuccessStatusCode)
            {
                var result = await response.Content.ReadAsAsync<OpsRecordModel>();
                return result;
            }
            else
            {
                throw new Exception(response.ReasonPhrase);
            }
        }
    }

    /// <summary>
    /// Sends the full record, including Id and Archived. The bool read from the body is the
    /// server's own answer, so it can be false even on a 2xx status. Callers need to check it as
    /// well as catch exceptions.
    /// </summary>
    public async Task<bool> EditOpsRecord(OpsRecordModel model)
    {
        // Same field list as Create plus Id and Archived, with selectedPests moved earlier.
        // Property order in the anonymous type only affects the order of keys in the JSON.
        var data = new
        {
            Id = model.Id,
            Date = model.Date,
            ClientId = model.ClientId,
            UserId = model.UserId,
            BlockTypeId = model.BlockTypeId,
            BlockId = model.BlockId,
            selectedPests = model.SelectedPests,
            ProductId = model.ProductId,
            ProductLitres = model.ProductLitres,
            AdjuvantId = model.AdjuvantId,
            AdjuvantLitres = model.AdjuvantLitres,
            AreaTreated = model.AreaTreated,
            Rate = model.Rate,
            MethodId = model.MethodId,
            WindSpeedAm = model.WindSpeedAm,
            WindDirAm = model.WindDirAm,
            TempAm = model.TempAm,
            HumAm = model.HumAm,
            WindSpeedPm = model.WindSpeedPm,
            WindDirPm = model.WindDirPm,
            TempPm = model.TempPm,
            HumPm = model.HumPm,
            PurposeId = model.PurposeId,
            Archived = model.Archived
        };

        using (HttpResponseMessage response = await _apiHelper.ApiClient.PostAsJsonAsync("/api/OpsRecord/Edit", data))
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
    /// Delete posts the same full record shape as Edit, not just the Id. The server's bool reply is
    /// returned unchanged.
    /// </summary>
    public async Task<bool> DeleteOpsRecord(OpsRecordModel model)
    {
        var data = new
        {
            Id = model.Id,
            Date = model.Date,
            ClientId = model.ClientId,
            UserId = model.UserId,
            BlockTypeId = model.BlockTypeId,
            BlockId = model.BlockId,
            selectedPests = model.SelectedPests,
            ProductId = model.ProductId,
            ProductLitres = model.ProductLitres,
            AdjuvantId = model.AdjuvantId,
            AdjuvantLitres = model.AdjuvantLitres,
            AreaTreated = model.AreaTreated,
            Rate = model.Rate,
            MethodId = model.MethodId,
            WindSpeedAm = model.WindSpeedAm,
            WindDirAm = model.WindDirAm,
            TempAm = model.TempAm,
            HumAm = model.HumAm,
            WindSpeedPm = model.WindSpeedPm,
            WindDirPm = model.WindDirPm,
            TempPm = model.TempPm,
            HumPm = model.HumPm,
            PurposeId = model.PurposeId,
            Archived = model.Archived
        };

        using (HttpResponseMessage response = await _apiHelper.ApiClient.PostAsJsonAsync("/api/OpsRecord/Delete", data))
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
    /// What goes out is just { Id }.
    /// </summary>
    public async Task<OpsRecordModel> GetOpsRecordById(int Id)
    {
        // used for displaying the Ops record for a single application, pulled from the spray logbook page.
        var data = new { Id = Id };

        // A 2xx reply whose Content object is null yields null. Callers showing the record must
        // therefore handle a null result as well as an exception.
        using (HttpResponseMessage response = await _apiHelper.ApiClient.PostAsJsonAsync("/api/OpsRecord/GetById", data))
        {
            if (response.IsSuccessStatusCode)
            {
                // If API response contains content read it otherwise return null.
                if (response.Content == null) 
                {
                    return null;
                }
                else
                {
                    var result = await response.Content.ReadAsAsync<OpsRecordModel>();
                    return result;
                }
            }
            else
            {
                throw new Exception(response.ReasonPhrase);
            }
        }

    }

    public async Task<List<OpsPestModel>> GetSelectedPests(int Id)
    {
        // used for populating the pest selection checkboxes for displaying current pests.
        // need to split into 2 as a list can't contain different types of variables,
        // and the database only stores id numbers, not the names.
        var data = new { Id = Id };

        // Selected pests come back as OpsPestModel entries, while GetUnselectedPests returns
        // PestModel. The two halves of the checkbox list therefore have different element types.
        using (HttpResponseMessage response = await _apiHelper.ApiClient.PostAsJsonAsync("/api/OpsRecord/GetSelectedPests", data))
        {
            if (response.IsSuccessStatusCode)
            {
                if (response.Content == null)
                {
                    return null;
                }
                else
                {
                    var result = await response.Content.ReadAsAsync<List<OpsPestModel>>();
                    return result;
                }
            }
            else
            {
                throw new Exception(response.ReasonPhrase);
            }
        }
    }

    /// <summary>
    /// Counterpart of GetSelectedPests, taking the same int Id. Together the two calls give the
    /// chosen pests and the remaining ones.
    /// </summary>
    public async Task<List<PestModel>> GetUnselectedPests(int Id)
    {
        // used for populating the pest selection checkboxes for the list of remaining possible pests.
        var data = new { Id = Id };

        using (HttpResponseMessage response = await _apiHelper.ApiClient.PostAsJsonAsync("/api/OpsRecord/GetUnselectedPests", data))
        {
            if (response.IsSuccessStatusCode)
            {
                if (response.Content == null)
                {
                    return null;
                }
                else
                {
                    var result = await response.Content.ReadAsAsync<List<PestModel>>();
                    return result;
                }
            }
            else
            {
                throw new Exception(response.ReasonPhrase);
            }
        }
    }

    public async Task<List<HerbicideSignoutModel>> GetAllSignouts()
    {
        // Unfiltered GET of all signouts the route returns. There is no null-content branch here,
        // unlike the by-id lookups.
        using (HttpResponseMessage response = await _apiHelper.ApiClient.GetAsync("/api/OpsRecord/GetAllSignouts"))
        {
            if (response.IsSuccessStatusCode)
            {
                var result = await response.Content.ReadAsAsync<List<HerbicideSignoutModel>>();
                return result;
            }
            else
            {
                throw new Exception(response.ReasonPhrase);
            }
        }
    }

    public async Task<List<HerbicideSignoutModel>> GetSignoutsByUser(string Id)
    {
        // The user id string is posted as { Id }. As with GetAllSignouts, the result comes
        // straight from ReadAsAsync, with no null-content check.
        var data = new { Id = Id };

        using (HttpResponseMessage response = await _apiHelper.ApiClient.PostAsJsonAsync("/api/OpsRecord/GetSignoutsByUser", data))
        {
            if (response.IsSuccessStatusCode)
            {
                var result = await response.Content.ReadAsAsync<List<HerbicideSignoutModel>>();
                return result;
            }
            else
            {
                throw new Exception(response.ReasonPhrase);
            }
        }
    }

    public async Task<List<HerbicideSignoutSummaryModel>> GetSignoutSummaryByUser(string userId, int clientId)
    {
        // UserId and ClientId are posted together, so both values reach the server in one body.
        // The keys stay PascalCase here, unlike the balance query below.
        var data = new { UserId = userId, ClientId = clientId};

        using (HttpResponseMessage response = await _apiHelper.ApiClient.PostAsJsonAsync("/api/OpsRecord/GetSignoutSummaryByUser", data))
        {
            if (response.IsSuccessStatusCode)
            {
                var result = await response.Content.ReadAsAsync<List<HerbicideSignoutSummaryModel>>();
                return result;
            }
            else
            {
                throw new Exception(response.ReasonPhrase);
            }
        }
    }
    

    /// <summary>
    /// The parameters are copied field by field into a camelCase payload. A new filter property
    /// has to be added there, or it will not reach the server.
    /// </summary>
    public async Task<SignoutData> GetHerbicideBalanceByUser(HerbicideSignoutParameters parameters)
    {
        // Paging values and year values are sent alongside the id lists and the date range. What
        // SignoutData holds for them is decided by the server.
        var data = new
        {
            clientIds = parameters.ClientIds,
            userIds = parameters.UserIds,
            signoutTypes = parameters.SignoutTypes,
            pageSize = parameters.PageSize,
            pageNumber = parameters.PageNumber,
            endDate = parameters.EndDate,
            startDate = parameters.StartDate,
            selectedYear = parameters.SelectedYear,
            recordYears = parameters.RecordYears,
            loggedInUserId = parameters.LoggedInUserId
        };

        using (HttpResponseMessage response = await _apiHelper.ApiClient.PostAsJsonAsync("/api/OpsRecord/GetHerbicideBalanceByUser", data))
        {
            if (response.IsSuccessStatusCode)
            {
                var result = await response.Content.ReadAsAsync<SignoutData>();
                return result;
            }
            else
            {
                throw new Exception(response.ReasonPhrase);
            }
        }
    }

    /// <summary>
    /// Names (ClientName, UserName, HerbicideName) are sent alongside their ids, straight from the
    /// model. No Id or Archived is sent on create.
    /// </summary>
    public async Task<bool> CreateSignout(HerbicideSignoutModel model)
    {
        // The trailing comma after Litres is legal in an anonymous object initializer and adds no
        // member.
        var data = new
        {
            Date = model.Date,
            ClientId = model.ClientId,
            ClientName = model.ClientName,
            UserId = model.UserId,
            UserName = model.UserName,
            CrewLeadId = model.CrewLeadId,
            SignoutType = model.SignoutType,
            ProductId = model.ProductId,
            HerbicideId = model.HerbicideId,
            HerbicideName = model.HerbicideName,
            Containers = model.Containers,
            Litres = model.Litres,
        };

        using (HttpResponseMessage response = await _apiHelper.ApiClient.PostAsJsonAsync("/api/OpsRecord/CreateSignout", data))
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
    /// Same payload as CreateSignout plus Id and Archived. The server's bool reply is returned as
    /// is.
    /// </summary>
    public async Task<bool> EditSignout(HerbicideSignoutModel model)
    {
        var data = new
        {
            Id = model.Id,
            Date = model.Date,
            ClientId = model.ClientId,
            ClientName = model.ClientName,
            UserId = model.UserId,
            UserName = model.UserName,
            CrewLeadId = model.CrewLeadId,
            SignoutType = model.SignoutType,
            ProductId = model.ProductId,
            HerbicideId = model.HerbicideId,
            HerbicideName = model.HerbicideName,
            Containers = model.Containers,
            Litres = model.Litres,
            Archived = model.Archived,
        };

        using (HttpResponseMessage response = await _apiHelper.ApiClient.PostAsJsonAsync("/api/OpsRecord/EditSignout", data))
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
    /// Delete sends a reduced set: Id, Date, UserId, SignoutType, ProductId, Containers, Litres and
    /// Archived. The client and herbicide names and ids are not included.
    /// </summary>
    public async Task<bool> DeleteSignout(HerbicideSignoutModel model)
    {
        var data = new
        {
            Id = model.Id,
            Date = model.Date,
            UserId = model.UserId,
            SignoutType = model.SignoutType,
            ProductId = model.ProductId,
            Containers = model.Containers,
            Litres = model.Litres,
            Archived = model.Archived,
        };

        using (HttpResponseMessage response = await _apiHelper.ApiClient.PostAsJsonAsync("/api/OpsRecord/DeleteSignout", data))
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

    public async Task<HerbicideSignoutModel> GetSignoutById(int Id)
    {
        var data = new { Id = Id };

        // Single-signout lookup by int Id. A 2xx reply with a null Content object returns null,
        // the same handling as GetOpsRecordById.
        using (HttpResponseMessage response = await _apiHelper.ApiClient.PostAsJsonAsync("/api/OpsRecord/GetSignoutById", data))
        {
            if (response.IsSuccessStatusCode)
            {
                // If API response contains content read it otherwise return null.
                if (response.Content == null)
                {
                    return null;
                }
                else
                {
                    var result = await response.Content.ReadAsAsync<HerbicideSignoutModel>();
                    return result;
                }
            }
            else
            {
                throw new Exception(response.ReasonPhrase);
            }
        }

    }

    public async Task<List<UserModel>> GetCertifiedUsers()
    {
        // GET with no parameters, read as a list of UserModel. Any non-2xx status throws, like the
        // other calls.
        using (HttpResponseMessage response = await _apiHelper.ApiClient.GetAsync("/api/OpsRecord/GetCertifiedUsers"))
        {
            if (response.IsSuccessStatusCode)
            {
                var result = await response.Content.ReadAsAsync<List<UserModel>>();
                return result;
            }
            else
            {
                throw new Exception(response.ReasonPhrase);
            }
        }
    }

}
