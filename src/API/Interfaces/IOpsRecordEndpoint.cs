/*
 * Ops records can be listed in full, by an int Id or by user, fetched singly, and created, edited
 * or deleted. Create returns an OpsRecordModel, while edit and delete return bool. A record's
 * pests come back in two lists: selected OpsPestModel entries and unselected PestModel entries.
 * The signout calls cover full and per-user listings, a per-user summary filtered by clientId, a
 * balance query driven by a HerbicideSignoutParameters object, create, edit, delete and fetch by
 * Id, and the list of certified users.
 */
using HelperLibrary.Models;

namespace HelperLibrary.API.Interfaces
{
    //This contains OpsRecord related endpoints and the Herbicide Signout endpoints
    public interface IOpsRecordEndpoint
    {
        Task<List<OpsRecordModel>> GetAll();

        Task<List<OpsRecordModel>> GetOpsRecordListById(int Id);

        Task<List<OpsRecordModel>> GetOpsRecordListByUser(string userId);

        Task<OpsRecordModel> CreateOpsRecord(OpsRecordModel model);

        Task<bool> EditOpsRecord(OpsRecordModel model);

        Task<bool> DeleteOpsRecord(OpsRecordModel model);

        Task<OpsRecordModel> GetOpsRecordById(int Id);

        Task<List<OpsPestModel>> GetSelectedPests(int Id);

        Task<List<PestModel>> GetUnselectedPests(int Id);

        Task<List<HerbicideSignoutModel>> GetAllSignouts();

        Task<List<HerbicideSignoutModel>> GetSignoutsByUser(string Id);

        Task<List<HerbicideSignoutSummaryModel>> GetSignoutSummaryByUser(string userId, int clientId);

        Task<SignoutData> GetHerbicideBalanceByUser(HerbicideSignoutParameters parameters);

        Task<bool> CreateSignout(HerbicideSignoutModel model);

        Task<bool> EditSignout(HerbicideSignoutModel model);

        Task<bool> DeleteSignout(HerbicideSignoutModel model);

        Task<HerbicideSignoutModel> GetSignoutById(int Id);

        Task<List<UserModel>> GetCertifiedUsers();
    }
}
