// Stand-in for the company's web service, which can't be had here: spray (ops) records, their
// pests, certified applicators and the herbicide sign-outs and balances.
using HelperLibrary.Models;

public static partial class StubServer
{
    private static void MapOpsRecords(WebApplication app, Store store)
    {
        app.MapPost("/api/OpsRecord/Create", (OpsRecordModel record) => Named(store, store.Add(record)));
        app.MapPost("/api/OpsRecord/Edit", (OpsRecordModel record) => store.Replace(Named(store, record)));
        app.MapPost("/api/OpsRecord/Delete", (OpsRecordModel record) => store.Remove<OpsRecordModel>(record.Id));

        app.MapPost("/api/OpsRecord/GetOpsRecordListById", (IdBody body) =>
        {
            var timesheet = store.Find<TimesheetModel>(body.Id);
            var dates = timesheet?.TimesheetDetails.Select(d => d.Date.Date).ToHashSet() ?? new();
            return store.All<OpsRecordModel>().Where(r => r.UserId == timesheet?.CrewLeadId && dates.Contains(r.Date.Date));
        });
        app.MapPost("/api/OpsRecord/GetOpsRecordListByUser", (TextIdBody body) => store.All<OpsRecordModel>().Where(r => r.UserId == body.Id));

        app.MapPost("/api/OpsRecord/GetSelectedPests", (IdBody body) => store.Find<OpsRecordModel>(body.Id)?.SelectedPests ?? new());
        app.MapPost("/api/OpsRecord/GetUnselectedPests", (IdBody body) =>
        {
            var selected = (store.Find<OpsRecordModel>(body.Id)?.SelectedPests ?? new()).Select(p => p.Pest?.Id).ToHashSet();
            return store.All<PestModel>().Where(p => !selected.Contains(p.Id));
        });

        app.MapGet("/api/OpsRecord/GetCertifiedUsers", () => store.Users.Where(u =>
            store.All<CertificateModel>().Any(c => c.UserId == u.Id && !c.Archived && c.ExpiryDate >= DateTime.Today)));
    }

    /// <summary>
    /// Gives the record's new pests their ids and fills its display names from the stored records.
    /// </summary>
    private static OpsRecordModel Named(Store store, OpsRecordModel record)
    {
        store.Number(record.SelectedPests);
        record.SelectedPests.ForEach(p => p.OpsRecordId = record.Id);
        var user = store.FindUser(record.UserId);
        record.UserName = user == null ? null : FullName(user);
        record.ClientName = store.Find<ClientModel>(record.ClientId)?.ClientName;
        record.BlockName = store.Find<BlockModel>(record.BlockId)?.BlockName;
        record.ProductName = store.Find<HerbicideModel>(record.ProductId)?.Product;
        record.AdjuvantName = store.Find<HerbicideModel>(record.AdjuvantId)?.Product;
        record.MethodName = store.Find<MethodModel>(record.MethodId)?.MethodName;
        record.PurposeName = store.Find<PurposeModel>(record.PurposeId)?.PurposeName;
        return record;
    }

    private static void MapSignouts(WebApplication app, Store store)
    {
        var signouts = store.All<HerbicideSignoutModel>();
        app.MapPost("/api/OpsRecord/DeleteSignout", (HerbicideSignoutModel signout) => store.Remove<HerbicideSignoutModel>(signout.Id));
        app.MapPost("/api/OpsRecord/GetSignoutsByUser", (TextIdBody body) => signouts.Where(s => s.UserId == body.Id));

        app.MapPost("/api/OpsRecord/GetSignoutSummaryByUser", (SignoutSummaryBody body) => signouts
            .Where(s => s.UserId == body.UserId && s.ClientId == body.ClientId)
            .GroupBy(s => s.HerbicideId)
            .Select(g => new HerbicideSignoutSummaryModel
            {
                HerbicideId = g.Key, HerbicideName = g.First().HerbicideName,
                Litres = Litres(g, SignoutTypes.Signout) - Litres(g, SignoutTypes.Return)
            }));

        app.MapPost("/api/OpsRecord/GetHerbicideBalanceByUser", (HerbicideSignoutParameters filter) =>
        {
            bool Matches(int clientId, string userId, DateTime date) =>
                (filter.ClientIds == null || filter.ClientIds.Count == 0 || filter.ClientIds.Contains(clientId)) &&
                (filter.UserIds == null || filter.UserIds.Count == 0 || filter.UserIds.Contains(userId)) &&
                (filter.StartDate == null || date >= filter.StartDate) && (filter.EndDate == null || date <= filter.EndDate) &&
                (filter.SelectedYear == 0 || date.Year == filter.SelectedYear);

            var matching = signouts.Where(s => Matches(s.ClientId, s.UserId, s.Date) &&
                (filter.SignoutTypes == null || filter.SignoutTypes.Count == 0 || filter.SignoutTypes.Contains(s.SignoutType))).ToList();
            var sprayed = store.All<OpsRecordModel>().Where(r => Matches(r.ClientId, r.UserId, r.Date)).ToList();
            filter.CountRecords = matching.Count;

            return new SignoutData
            {
                HerbicideSignoutParameters = filter,
                HerbicideBalanceDictionary = matching.GroupBy(s => s.HerbicideId).ToDictionary(g => g.Key, g =>
                {
                    var balance = new HerbicideBalanceModel
                    {
                        HerbicideName = g.First().HerbicideName,
                        Signouts = Litres(g, SignoutTypes.Signout),
                        Returns = Litres(g, SignoutTypes.Return),
                        Deliveries = Litres(g, SignoutTypes.Delivery),
                        Inventory = g.Where(s => s.SignoutType == SignoutTypes.Inventory).OrderBy(s => s.Date).LastOrDefault()?.Litres ?? 0,
                        NetTransfer = Litres(g, SignoutTypes.TransferIn) - Litres(g, SignoutTypes.TransferOut),
                        OpsRecords = sprayed.Where(r => r.ProductId == g.Key).Sum(r => r.ProductLitres)
                            + sprayed.Where(r => r.AdjuvantId == g.Key).Sum(r => r.AdjuvantLitres),
                        signoutList = g.ToList()
                    };
                    balance.CalculatedInventory = balance.Deliveries + balance.Returns + balance.NetTransfer - balance.Signouts;
                    return balance;
                })
            };
        });
    }

    private static decimal Litres(IEnumerable<HerbicideSignoutModel> signouts, SignoutTypes type) =>
        signouts.Where(s => s.SignoutType == type).Sum(s => s.Litres);

    public record SignoutSummaryBody(string UserId, int ClientId);
}
