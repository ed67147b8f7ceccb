// Stand-in for the company's web service, which can't be had here: job safety sign-offs, safety
// orientations and meeting minutes.
using HelperLibrary.Models;

public static partial class StubServer
{
    private static void MapForms(WebApplication app, Store store)
    {
        // An update takes every field the endpoint sends but these.
        MapSignoffForms<JobEmployeeSafetySignOffModel>(app, store, "/api/JobEmployeeSignOff",
            "Id", "Employee", "Supervisor", "SupervisorSignature", "SupervisorSignatureDate", "CreatedDate", "LastUpdatedDate");
        MapSignoffForms<SafetyOrientation>(app, store, "/api/SafetyOrientation", "Id", "Employee", "Supervisor", "CreatedDate");

        app.MapPost("/api/JobEmployeeSignOff/SupervisorSignOff", (JobEmployeeSafetySignOffModel update, HttpContext context) =>
        {
            var form = store.Find<JobEmployeeSafetySignOffModel>(update.Id);
            if (form == null)
            {
                return false;
            }
            form.SupervisorSignature = update.SupervisorSignature;
            form.SupervisorSignatureDate = update.SupervisorSignatureDate;
            form.LastUpdatedDate = update.LastUpdatedDate;
            form.Supervisor = Account((UserModel)context.Items["user"]);
            return true;
        });

        app.MapPost("/api/MeetingMinutes/Create", (MinutesBody body) =>
        {
            var minutes = body.Model;
            minutes.Management = Account(store.FindUser(body.Management));
            minutes.EmployeeSignoffs = body.Users.Select(id => (id, false)).Append((body.Management, true))
                .Where(x => store.FindUser(x.Item1) != null)
                .Select(x => new MeetingMinutesEmployeeSignoff
                {
                    Id = store.NextId<MeetingMinutesEmployeeSignoff>(), EmployeeId = x.Item1,
                    Employee = Account(store.FindUser(x.Item1)), IsManagement = x.Item2
                }).ToList();
            store.Add(minutes);
            return true;
        });
        app.MapPost("/api/MeetingMinutes/GetAll", (EmployeeBody body) =>
            store.All<MeetingMinutes>().Where(m => m.EmployeeSignoffs.Any(s => s.EmployeeId == body.UserID)));
        app.MapPost("/api/MeetingMinutes/GetById", (IdBody body) => Found(store.Find<MeetingMinutes>(body.Id)));
        app.MapPost("/api/MeetingMinutes/Update", (IdBody body, HttpContext context) =>
        {
            var minutes = store.Find<MeetingMinutes>(body.Id);
            if (minutes == null)
            {
                return Results.NotFound();
            }
            var user = (UserModel)context.Items["user"];
            minutes.EmployeeSignoffs.Where(s => s.EmployeeId == user.Id).ToList().ForEach(s => s.Signatue = FullName(user));
            return Results.Ok();
        });
    }

    /// <summary>
    /// The routes that job safety sign-offs and safety orientations share: both forms name the
    /// employee, the supervisor and their signatures alike.
    /// </summary>
    private static void MapSignoffForms<T>(WebApplication app, Store store, string prefix, params string[] kept) where T : class, new()
    {
        var forms = store.All<T>();
        app.MapPost(prefix + "/Assign", (UsersBody body) =>
        {
            foreach (var user in body.Users.Select(store.FindUser).Where(u => u != null))
            {
                dynamic form = new T();
                form.Employee = Account(user);
                form.CreatedDate = DateTime.Now;
                store.Add((T)form);
            }
            return true;
        });

        app.MapPost(prefix + "/GetAll", (EmployeeBody body) => forms.Where(f => Form(f).Employee?.Id == (body.UserID ?? body.EmployeeID)));
        app.MapPost(prefix + "/GetById", (IdBody body) => Found(store.Find<T>(body.Id)));
        app.MapPost(prefix + "/Update", (T update) =>
        {
            var form = store.Find<T>(Form(update).Id);
            if (form == null)
            {
                return false;
            }
            foreach (var property in typeof(T).GetProperties().Where(p => !kept.Contains(p.Name)))
            {
                property.SetValue(form, property.GetValue(update));
            }
            return true;
        });

        app.MapGet(prefix + "/GetSupervisorSignoffs", () => forms.Where(f => Signed(Form(f).EmployeeSignature) && !Signed(Form(f).SupervisorSignature)));
        app.MapPost(prefix + "/GetCompletedSignoffs", (CompletedBody body) => forms.Where(f =>
            body.Users.Contains((string)Form(f).Employee?.Id) && Signed(Form(f).EmployeeSignature) && Signed(Form(f).SupervisorSignature) &&
            Form(f).SupervisorSignatureDate >= body.Start && Form(f).SupervisorSignatureDate <= body.End));
        app.MapGet(prefix + "/GetOutstandingSignoffs", () => forms.Where(f => !Signed(Form(f).EmployeeSignature))
            .Select(f => new OutstandingSignoffs { EmployeeName = $"{Form(f).Employee?.FirstName} {Form(f).Employee?.LastName}", Created = Form(f).CreatedDate }));
    }

    private static dynamic Form(object form) => form;

    private static bool Signed(string signature) => !string.IsNullOrEmpty(signature);

    private static UserAccount Account(UserModel user) =>
        user == null ? null : new UserAccount { Id = user.Id, FirstName = user.FirstName, LastName = user.LastName };

    public record UsersBody(List<string> Users);

    public record EmployeeBody(string UserID, string EmployeeID);

    public record CompletedBody(List<string> Users, DateTime Start, DateTime End);

    public record MinutesBody(MeetingMinutes Model, List<string> Users, string Management);
}
