// Stand-in for the company's web service, which can't be had here. It serves each route as the
// library's endpoints call it, from an in-memory store, with no validation and no roles.
using HelperLibrary.Models;

public static partial class StubServer
{
    /// <summary>
    /// Builds the app with a fresh store; args take the usual --urls option.
    /// </summary>
    public static WebApplication Build(string[] args)
    {
        var builder = WebApplication.CreateBuilder(args);
        if (builder.Configuration["urls"] == null)
        {
            builder.WebHost.UseUrls("http://127.0.0.1:5080");
        }
        var app = builder.Build();
        var store = new Store(Store.LoadSeed());
        var gate = new SemaphoreSlim(1);

        app.Use(async (context, next) =>
        {
            if (!context.Request.Path.StartsWithSegments("/token"))
            {
                var header = context.Request.Headers.Authorization.ToString();
                if (!header.StartsWith("Bearer ") || !store.Tokens.TryGetValue(header["Bearer ".Length..], out var userId))
                {
                    context.Response.StatusCode = StatusCodes.Status401Unauthorized;
                    return;
                }
                context.Items["user"] = store.FindUser(userId);
            }

            await gate.WaitAsync();
            try
            {
                await next();
            }
            finally
            {
                gate.Release();
            }
        });

        MapAccount(app, store);
        MapRouteTable(app, store);
        MapUsers(app, store);
        MapCrewLists(app, store);
        MapClients(app, store);
        MapWorksites(app, store);
        MapWork(app, store);
        MapTimesheets(app, store);
        MapReports(app, store);
        MapOpsRecords(app, store);
        MapSignouts(app, store);
        MapForms(app, store);
        MapCheckLists(app, store);
        MapCampsites(app, store);
        return app;
    }

    /// <summary>
    /// The plain list / create / edit / by-id / active routes, all served by the generic store.
    /// </summary>
    private static void MapRouteTable(WebApplication app, Store store)
    {
        Crud<ClientModel>(app, store, "/api/Client", null, null, "/api/Client/GetById", "/api/Client/GetActiveClients");
        Crud<CertificateModel>(app, store, "/api/certificate", "/api/Certificate/Create", "/api/Certificate/Edit", "/api/Certificate/GetById");
        Crud<CertificateTypeModel>(app, store, "/api/certificatetype", "/api/CertificateType/Create", "/api/CertificateType/Edit", "/api/CertificateType/GetById");
        Crud<MethodModel>(app, store, "/api/method", "/api/Method/Create", "/api/Method/Edit", "/api/Method/GetById");
        Crud<PestModel>(app, store, "/api/pest", "/api/Pest/Create", "/api/Pest/Edit", "/api/Pest/GetById");
        Crud<PurposeModel>(app, store, "/api/purpose", "/api/Purpose/Create", "/api/Purpose/Edit", "/api/Purpose/GetById");
        Crud<ItemModel>(app, store, "/api/Item", "/api/Item/Create", "/api/Item/Edit", "/api/Item/GetById", "/api/Item/GetActive");
        Crud<ItemTypeModel>(app, store, "/api/ItemType", "/api/ItemType/Create", "/api/ItemType/Edit", "/api/ItemType/GetById", "/api/ItemType/GetActive");
        Crud<HerbicideModel>(app, store, "/api/Herbicide", "/api/Herbicide/Create", "/api/Herbicide/Edit", "/api/Herbicide/GetById", "/api/Herbicide/GetActive");
        Crud<ProductModel>(app, store, "/api/Herbicide/GetAllProducts", "/api/Herbicide/CreateProduct", "/api/Herbicide/EditProduct", "/api/Herbicide/GetProductById");
        Crud<BlockModel>(app, store, "/api/block", "/api/block/create", null, null);
        Crud<BlockTypeModel>(app, store, "/api/BlockType", "/api/BlockType/Create", "/api/BlockType/Edit", null, "/api/BlockType/GetActiveBlockTypes");
        Crud<WorkTaskModel>(app, store, "/api/WorkTasks", "/api/WorkTasks/Create", "/api/WorkTasks/Edit", "/api/WorkTasks/GetById", "/api/WorkTasks/GetActive");
        Crud<WorkItemModel>(app, store, "/api/WorkItem", "/api/WorkItem/Create", null, null, "/api/WorkItem/GetActive");
        Crud<VehicleModel>(app, store, "/api/Vehicle", "/api/Vehicle/Create", "/api/Vehicle/Edit", "/api/Vehicle/GetById");
        Crud<OpsRecordModel>(app, store, "/api/OpsRecord", null, null, "/api/OpsRecord/GetById");
        Crud<HerbicideSignoutModel>(app, store, "/api/OpsRecord/GetAllSignouts", "/api/OpsRecord/CreateSignout", "/api/OpsRecord/EditSignout", "/api/OpsRecord/GetSignoutById");
        Crud<VehicleCheckListModel>(app, store, null, null, null, "/api/GetVehicleCheckListById");
        Crud<CampSiteJobApplication>(app, store, "/api/JobApplicatons/GetCampSiteJobApplications", null, null, "/api/JobApplicatons/GetById");
        Crud<VehicleUseModel>(app, store, "/api/VehicleUse", null, "/api/VehicleUse/Edit", "/api/VehicleUse/GetById");
    }

    private static void Crud<T>(WebApplication app, Store store, string list, string create, string edit, string byId, string active = null)
    {
        if (list != null) app.MapGet(list, () => store.All<T>());
        if (active != null) app.MapGet(active, () => store.All<T>().Where(x => !Store.IsArchived(x)));
        if (create != null) app.MapPost(create, (T item) => store.Add(item) != null);
        if (edit != null) app.MapPost(edit, (T item) => store.Replace(item));
        if (byId != null) app.MapPost(byId, (IdBody body) => Found(store.Find<T>(body.Id)));
    }

    private static void MapAccount(WebApplication app, Store store)
    {
        app.MapPost("/token", (HttpRequest request) =>
        {
            var form = request.Form;
            var user = store.FindUserByEmail(form["username"]);
            if (form["grant_type"] != "password" || user == null || store.Passwords[user.Id] != form["password"])
            {
                return Results.BadRequest();
            }
            var token = Guid.NewGuid().ToString("N");
            store.Tokens[token] = user.Id;
            return Results.Json(new { access_token = token, userName = user.EmailAddress });
        });

        app.MapGet("/api/User", (HttpContext context) => (UserModel)context.Items["user"]);

        app.MapPost("/api/User/Register", (CreateUserModel model) =>
        {
            if (store.FindUserByEmail(model.EmailAddress) != null)
            {
                return Results.BadRequest();
            }
            store.AddUser(model.FirstName, model.LastName, model.EmailAddress, model.Password);
            return Results.Ok();
        });
    }

    /// <summary>
    /// The record as JSON, or JSON null for a record that isn't stored.
    /// </summary>
    private static IResult Found<T>(T item) => item == null ? Results.Text("null", "application/json") : Results.Json(item);

    /// <summary>
    /// Request bodies that carry an id under the name Id.
    /// </summary>
    public record IdBody(int Id);

    public record TextIdBody(string Id);
}
