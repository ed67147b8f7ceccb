// Stand-in for the company's web service, which can't be had here: vehicle checklists and their
// corrective actions.
using HelperLibrary.Models;

public static partial class StubServer
{
    private static void MapCheckLists(WebApplication app, Store store)
    {
        var checklists = store.All<VehicleCheckListModel>();
        app.MapGet("/api/GetRequiredItemsforVehicleCheckList", () => new CheckListModel
        {
            CheckListItems = store.Seed.CheckListItems.Where(i => !i.Archived).ToList()
        });

        app.MapPost("/api/CreateVehicleCheckList", (VehicleCheckListModel checklist) => Numbered(store, store.Add(checklist)) != null);
        app.MapPost("/api/EditCorrectiveActions", (VehicleCheckListModel checklist) => store.Replace(Numbered(store, checklist)));

        app.MapPost("/api/GetAllVehicleCheckLists", (DateRangeBody body) =>
            checklists.Where(c => c.InspectionDate >= body.FromDate && c.InspectionDate <= body.ToDate));
        app.MapPost("/api/GetVehicleCheckListByVehicleId", (IdBody body) =>
            Found(checklists.Where(c => c.Vehicle?.Id == body.Id).MaxBy(c => c.InspectionDate)));
        app.MapPost("/api/GetVehicleCorrectiveActionsById", (IdBody body) =>
            checklists.Where(c => c.Vehicle?.Id == body.Id && CorrectiveActions(c).Any()));

        app.MapGet("/api/Vehicle/GetLatestChecklists", () => checklists.Where(c => c.Vehicle != null).GroupBy(c => c.Vehicle.Id)
            .Select(g => new VehicleSummary
            {
                VehicleId = g.Key,
                LastInspectionDate = g.Max(c => c.InspectionDate),
                IncompleteCorrectiveActions = g.SelectMany(CorrectiveActions).Count(a => a.DateCompleted == null),
                CompleteCorrectiveActions = g.SelectMany(CorrectiveActions).Count(a => a.DateCompleted != null)
            }));
    }

    /// <summary>
    /// Gives the checklist's new completed items and corrective actions their ids, and ties each
    /// action to its checklist and item.
    /// </summary>
    private static VehicleCheckListModel Numbered(Store store, VehicleCheckListModel checklist)
    {
        var items = checklist.ChecklistItems ?? new();
        store.Number(items);
        store.Number(CorrectiveActions(checklist));
        foreach (var item in items.Where(i => i.CorrectiveAction != null))
        {
            item.CorrectiveAction.CheckListId = checklist.Id;
            item.CorrectiveAction.CompletedChecklistItemId = item.Id;
        }
        return checklist;
    }

    private static IEnumerable<ChecklistCorrectiveAction> CorrectiveActions(VehicleCheckListModel checklist) =>
        (checklist.ChecklistItems ?? new()).Select(i => i.CorrectiveAction).Where(a => a != null);

    public record DateRangeBody(DateTime FromDate, DateTime ToDate);
}
