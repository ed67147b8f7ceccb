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
        var app = WebApplication.CreateBuilder(args).Build();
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
        MapClients(app, store);
        return app;
    }

    /// <summary>
    /// The plain list / create / edit / by-id / active routes, all served by the generic store.
    /// </summary>
    private static void MapRouteTable(WebApplication app, Store store)
    {
        Crud<ClientModel>(app, store, "/api/Client", null, null, "/api/Client/GetById", "/api/Client/GetActiveClients");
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
            var user = store.Users.FirstOrDefault(u => string.Equals(u.EmailAddress, form["username"], StringComparison.OrdinalIgnoreCase));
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
            if (store.Users.Any(u => string.Equals(u.EmailAddress, model.EmailAddress, StringComparison.OrdinalIgnoreCase)))
            {
                return Results.BadRequest();
            }
            store.AddUser(model.FirstName, model.LastName, model.EmailAddress, model.Password);
            return Results.Ok();
        });
    }

    private static void MapClients(WebApplication app, Store store)
    {
        app.MapPost("/api/Client/Create", (ClientBody body) => store.Add(new ClientModel { ClientName = body.Name }) != null);
        app.MapPost("/api/Client/Edit", (ClientBody body) => store.Replace(new ClientModel
        {
            Id = body.Id, ClientName = body.Name, DefaultWorkTasks = body.DefaultWorkTasks, Archived = body.Archived
        }));
    }

    /// <summary>
    /// The record as JSON, or JSON null for a record that isn't stored.
    /// </summary>
    private static IResult Found<T>(T item) => item == null ? Results.Text("null", "application/json") : Results.Json(item);

    /// <summary>
    /// Request bodies that carry an id under the name Id.
    /// </summary>
    public record IdBody(int Id);

    public record ClientBody(int Id, string Name, List<ClientWorkTaskModel> DefaultWorkTasks, bool Archived);
}
