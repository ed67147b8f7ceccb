// Stand-in for the company's web service, which can't be had here: the user, campsite staff and
// crew list routes.
using HelperLibrary.Models;

public static partial class StubServer
{
    private static void MapUsers(WebApplication app, Store store)
    {
        app.MapGet("/api/User/Admin/GetAllUsers", () => store.Users.Select(u => WithCertificates(store, u)));
        app.MapPost("/api/User/Admin/GetUserById", (TextIdBody body) => Found(WithCertificates(store, store.FindUser(body.Id))));
        app.MapPost("/api/User/GetById", (TextIdBody body) => Found(WithCertificates(store, store.FindUser(body.Id))));

        app.MapPost("/api/User/Admin/EditUser", (UserModel model) =>
        {
            var user = store.FindUser(model.Id);
            if (user == null)
            {
                return false;
            }
            user.FirstName = model.FirstName;
            user.LastName = model.LastName;
            user.EmailAddress = model.EmailAddress;
            user.Archived = model.Archived;
            user.Roles = model.Roles ?? new();
            return true;
        });

        app.MapPost("/api/User/Admin/GetAllRoles", (AccessLevelBody body) =>
            store.Seed.Roles.Where(r => r.Value != "Admin" || body.AccessLevel == "Admin").ToDictionary(r => r.Key, r => r.Value));

        app.MapPost("/api/User/GetUserCertificates", (TextIdBody body) => CertificatesOf(store, body.Id));
        app.MapPost("/api/User/GetCrewList", (TextIdBody body) => store.All<CrewListModel>().Where(c => c.CrewLeadId == body.Id));

        app.MapPost("/api/User/ResetPassword", (ResetPasswordModel model) =>
        {
            var user = store.FindUserByEmail(model.EmailAddress);
            if (user == null)
            {
                return Results.NotFound();
            }
            store.Passwords[user.Id] = model.Password;
            return Results.Ok();
        });

        app.MapGet("/api/User/GetAllCampsiteCategories", () => store.All<CampsiteModel>());
        app.MapPost("/api/User/SaveCampsiteAssignment", (AssignmentBody body) =>
        {
            store.All<CampsiteUserAssignment>().RemoveAll(a => a.UserId == body.UserId);
            foreach (var assignment in body.Assignment ?? new())
            {
                assignment.UserId = body.UserId;
                store.Add(assignment);
            }
            return true;
        });
        app.MapPost("/api/User/GetCampsiteUserAssignment", (TextIdBody body) => AssignmentsOf(store, body.Id));
        app.MapGet("/api/User/Admin/GetAllCampsiteUsers", () => store.Users.Where(u => AssignmentsOf(store, u.Id).Any()));
    }

    private static IEnumerable<CampsiteUserAssignment> AssignmentsOf(Store store, string userId) =>
        store.All<CampsiteUserAssignment>().Where(a => a.UserId == userId);

    private static List<CertificateModel> CertificatesOf(Store store, string userId) =>
        store.All<CertificateModel>().Where(c => c.UserId == userId).ToList();

    private static UserModel WithCertificates(Store store, UserModel user)
    {
        if (user != null)
        {
            user.Certificates = CertificatesOf(store, user.Id);
        }
        return user;
    }

    private static void MapCrewLists(WebApplication app, Store store)
    {
        app.MapPost("/api/CrewList/AddCrew", (CrewListModel crew) =>
        {
            store.Number(crew.CrewMembers);
            var stored = store.All<CrewListModel>().FirstOrDefault(c => c.CrewLeadId == crew.CrewLeadId);
            if (stored == null)
            {
                return store.Add(crew);
            }
            crew.Id = stored.Id;
            store.Replace(crew);
            return crew;
        });

        app.MapPost("/api/CrewList/AddCrewLead", (CrewListModel crew) =>
        {
            var lead = store.FindUser(crew.CrewLeadId);
            if (lead == null)
            {
                return false;
            }
            store.Number(crew.CrewMembers);
            store.Add(crew);
            lead.IsLead = true;
            return true;
        });

        app.MapPost("/api/CrewList/GetCrewListById", (TextIdBody body) => Found(store.All<CrewListModel>().FirstOrDefault(c => c.CrewLeadId == body.Id)));
        app.MapPost("/api/CrewList/GetById", (IdBody body) => Found(CrewMembers(store).FirstOrDefault(m => m.Id == body.Id)));
        app.MapPost("/api/CrewList/Edit", (CrewMemberModel model) =>
        {
            var member = CrewMembers(store).FirstOrDefault(m => m.Id == model.Id);
            if (member == null)
            {
                return false;
            }
            member.ProRate = model.ProRate;
            return true;
        });

        app.MapGet("/api/CrewList/GetAllUsers", () => store.Users);
        app.MapGet("/api/CrewList/GetActiveUsers", () => store.Users.Where(u => !u.Archived));
    }

    private static IEnumerable<CrewMemberModel> CrewMembers(Store store) => store.All<CrewListModel>().SelectMany(c => c.CrewMembers);

    public record AccessLevelBody(string AccessLevel);

    public record AssignmentBody(List<CampsiteUserAssignment> Assignment, string UserId);
}
