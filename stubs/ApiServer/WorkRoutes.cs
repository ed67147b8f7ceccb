// Stand-in for the company's web service, which can't be had here: the routes for clients,
// worksites, work tasks, work items and vehicles that compute their answers.
using HelperLibrary.Models;

public static partial class StubServer
{
    private static void MapClients(WebApplication app, Store store)
    {
        app.MapPost("/api/Client/Create", (ClientBody body) => store.Add(new ClientModel { ClientName = body.Name }) != null);
        app.MapPost("/api/Client/Edit", (ClientBody body) => store.Replace(new ClientModel
        {
            Id = body.Id, ClientName = body.Name, DefaultWorkTasks = body.DefaultWorkTasks, Archived = body.Archived
        }));

        app.MapPost("/api/Client/GetDefaultWorkTasks", (IdBody body) => DefaultTasks(store, body.Id));
        app.MapPost("/api/Client/GetUnassignedWorkTasks", (IdBody body) =>
        {
            var assigned = DefaultTasks(store, body.Id).Select(t => t.WorkTask?.Id).ToHashSet();
            return store.All<WorkTaskModel>().Where(t => !assigned.Contains(t.Id));
        });
        // Shared with the work task endpoint: the id is a work task's.
        app.MapPost("/api/Client/GetDefaultWorkItems", (IdBody body) =>
            store.Find<WorkTaskModel>(body.Id)?.DefaultWorkItems ?? new());
    }

    private static List<ClientWorkTaskModel> DefaultTasks(Store store, int clientId) =>
        store.Find<ClientModel>(clientId)?.DefaultWorkTasks ?? new List<ClientWorkTaskModel>();

    private static void MapWorksites(WebApplication app, Store store)
    {
        app.MapGet("/api/Block/GetBlockById/{id:int}", (int id) => Found(store.Find<BlockModel>(id)));

        // Map and Invoiced change only through UpdateBlockStatus.
        app.MapPost("/api/Block/Edit", (BlockModel block) => store.Replace(block, stored =>
        {
            block.Map = stored.Map;
            block.Invoiced = stored.Invoiced;
        }));

        app.MapPost("/api/Block/UpdateBlockStatus", (BlockStatusBody body) =>
        {
            var block = store.Find<BlockModel>(body.BlockId);
            if (block == null)
            {
                return false;
            }
            block.Map = body.MapSubmitted;
            block.Invoiced = body.Invoiced;
            return true;
        });

        app.MapPost("/api/BlockType/GetBlockTypeById", (IdBody body) =>
        {
            var blockType = store.Find<BlockTypeModel>(body.Id);
            if (blockType != null)
            {
                blockType.AssignedBlocks = BlocksOfType(store, body.Id).ToList();
            }
            return Found(blockType);
        });
        app.MapPost("/api/BlockType/GetAssignedBlocks", (IdBody body) => BlocksOfType(store, body.Id));
        app.MapPost("/api/BlockType/GetActiveAssignedBlocks", (IdBody body) =>
            BlocksOfType(store, body.Id).Where(b => !b.Archived));
    }

    private static IEnumerable<BlockModel> BlocksOfType(Store store, int blockTypeId) =>
        store.All<BlockModel>().Where(b => b.BlockTypeId == blockTypeId);

    private static void MapWork(WebApplication app, Store store)
    {
        app.MapPost("/api/WorkTasks/GetUnassignedWorkItems", (IdBody body) =>
        {
            var assigned = (store.Find<WorkTaskModel>(body.Id)?.DefaultWorkItems ?? new()).Select(i => i.WorkItem?.Id).ToHashSet();
            return store.All<WorkItemModel>().Where(i => !assigned.Contains(i.Id));
        });
        app.MapGet("/api/WorkTasks/GetBillingUnits", () => store.Seed.BillingUnits);

        // IsRental isn't sent by EditWorkItem, so the stored one is kept.
        app.MapPost("/api/WorkItem/Edit", (WorkItemModel workItem) => store.Replace(workItem, stored => workItem.IsRental = stored.IsRental));
        app.MapGet("/api/WorkItem/GetRental", () => store.All<WorkItemModel>().Where(i => i.IsRental));
        app.MapPost("/api/WorkItem/GetById", (IdBody body) =>
        {
            var workItem = store.Find<WorkItemModel>(body.Id);
            if (workItem != null)
            {
                workItem.AssignedItems = ItemsOfWorkItem(store, body.Id).ToList();
            }
            return Found(workItem);
        });
        app.MapPost("/api/WorkItem/GetAssignedItems", (IdBody body) => ItemsOfWorkItem(store, body.Id));

        app.MapPost("/api/Vehicle/GetByUserId", (VehicleModel body) => Found(store.All<VehicleModel>().FirstOrDefault(v => v.User == body.User)));
        app.MapPost("/api/VehicleUse/AddVehicleUse", (VehicleUseModel use) => store.Add(use));
    }

    private static IEnumerable<ItemModel> ItemsOfWorkItem(Store store, int workItemId) =>
        store.All<ItemModel>().Where(i => i.WorkItemId == workItemId);

    public record ClientBody(int Id, string Name, List<ClientWorkTaskModel> DefaultWorkTasks, bool Archived);

    public record BlockStatusBody(int BlockId, bool MapSubmitted, bool Invoiced);
}
