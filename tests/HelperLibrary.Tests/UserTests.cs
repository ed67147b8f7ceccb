/*
 * Exercises the user, campsite and crew-list endpoints on the shared service. Each test registers
 * its own users through the fixture, whose unique email addresses keep them apart, then changes
 * them and reads them back. Failure cases check which calls throw, which return false and which
 * return null.
 */
namespace HelperLibrary.Tests;

[Collection("service")]
public class UserTests(ServiceFixture service)
{
    [Fact]
    public async Task UserAccountsAreCreatedEditedAndReset()
    {
        var users = new UserEndpoint(service.Api);
        var user = await service.NewUser("Nora");
        // The service stamps a creation date on registration.
        Assert.NotEqual(default, user.CreatedDate);
        await new CertificateEndpoint(service.Api).CreateCertificate(new CertificateModel
        {
            UserId = user.Id, CertificateType = "Pesticide", CertificateNumber = "P-1", ExpiryDate = DateTime.Today.AddYears(1)
        });

        user.LastName = "Quinn";
        user.Archived = true;
        user.Roles = new Dictionary<string, string> { ["3"] = "CrewLead" };
        // One edit carries the last name, the archived flag and the roles map together, and both
        // user lookups then show them.
        Assert.True(await users.EditUser(user));

        var edited = await users.GetUserById(user.Id);
        Assert.Equal("Quinn", edited.LastName);
        Assert.True(edited.Archived);
        Assert.Equal("CrewLead", edited.Roles["3"]);
        Assert.Equal("Quinn", (await users.GetById(user.Id)).LastName);
        Assert.Equal("P-1", (await users.GetUserCertificates(user.Id)).Single().CertificateNumber);
        // The full user list carries each user's certificates, as the per-user call does.
        Assert.Equal("P-1", (await users.GetAllUsers()).Single(u => u.Id == user.Id).Certificates.Single().CertificateNumber);

        // The roles offered depend on the asking role: a Manager is not offered Admin, but an
        // Admin is.
        Assert.DoesNotContain("Admin", (await users.GetAllRoles("Manager")).Values);
        Assert.Contains("Admin", (await users.GetAllRoles("Admin")).Values);

        // Adding the user as crew lead gives them a crew list of their own.
        await new CrewListEndpoint(service.Api).AddCrewLead(new CrewListModel { CrewLeadId = user.Id });
        Assert.Equal(user.Id, (await users.GetCrewList(user.Id)).Single().CrewLeadId);

        // Signing in with the new password is what proves the reset took effect.
        Assert.True(await users.ResetPassword(new ResetPasswordModel { EmailAddress = user.EmailAddress, Password = "Changed9!" }));
        var signedIn = new LoggedInUserModel();
        await service.SignIn(user.EmailAddress, "Changed9!", signedIn);
        Assert.Equal(user.Id, signedIn.Id);
    }

    [Fact]
    public async Task UserCallsReportFailures()
    {
        var users = new UserEndpoint(service.Api);
        var user = await service.NewUser("Owen");

        // A second registration with an existing email throws, while the reset and lookup below
        // fail quietly with false and null.
        await Assert.ThrowsAsync<Exception>(() => users.CreateUser(new CreateUserModel
        {
            FirstName = "Again", EmailAddress = user.EmailAddress, Password = "x"
        }));
        Assert.False(await users.ResetPassword(new ResetPasswordModel { EmailAddress = "nobody@example.com", Password = "x" }));
        Assert.Null(await users.GetUserById("no-such-id"));

        var signedOut = service.NewHelper(new LoggedInUserModel());
        // Without a sign-in the call fails, and the error message begins with the method name.
        var error = await Assert.ThrowsAsync<Exception>(() => new UserEndpoint(signedOut).SaveCampsiteAssignment(new(), user.Id));
        Assert.StartsWith("Exception in SaveCampsiteAssignment: ", error.Message);
    }

    [Fact]
    public async Task CampsiteAssignmentsReplaceTheUsersEarlierOnes()
    {
        var users = new UserEndpoint(service.Api);
        var user = await service.NewUser("Cami");
        var campsites = await users.GetAllCampsiteCategories();
        // The seeded categories come back in this order.
        Assert.Equal(new[] { "Lakeside", "Riverbend", "Old Mill" }, campsites.Select(c => c.CampsiteName));
        Assert.DoesNotContain(await users.GetAllCampsiteUsers(), u => u.Id == user.Id);

        var both = campsites.Take(2).Select(c => new CampsiteUserAssignment { CampsiteId = c.Id }).ToList();
        Assert.True(await users.SaveCampsiteAssignment(both, user.Id));
        Assert.Equal(2, (await users.GetCampsiteUserAssignment(user.Id)).Count);
        Assert.Contains(await users.GetAllCampsiteUsers(), u => u.Id == user.Id);

        // Saving only the second campsite replaces the earlier two, leaving one assignment that
        // names the user.
        Assert.True(await users.SaveCampsiteAssignment(both.Skip(1).ToList(), user.Id));
        var saved = Assert.Single(await users.GetCampsiteUserAssignment(user.Id));
        Assert.Equal(campsites[1].Id, saved.CampsiteId);
        Assert.Equal(user.Id, saved.UserId);
    }

    [Fact]
    public async Task CrewListsHoldTheirLeadsMembers()
    {
        var crews = new CrewListEndpoint(service.Api);
        var lead = await service.NewUser("Lena");
        var member = await service.NewUser("Milo");

        Assert.True(await crews.AddCrewLead(new CrewListModel
        {
            CrewLeadId = lead.Id, CrewMembers = { new CrewMemberModel { crewMember = member, ProRate = 1 } }
        }));
        var crew = await crews.GetCrewListById(lead.Id);
        var stored = Assert.Single(crew.CrewMembers);
        // Adding the crew lead also stores the member with a service-assigned id and marks the
        // lead's user record.
        Assert.NotEqual(0, stored.Id);
        Assert.True((await new UserEndpoint(service.Api).GetById(lead.Id)).IsLead);

        stored.ProRate = 0.5m;
        Assert.True(await crews.EditCrewMember(stored));
        Assert.Equal(0.5m, (await crews.GetById(stored.Id)).ProRate);
        Assert.Equal(member.Id, (await crews.GetById(stored.Id)).crewMember.Id);

        // Saving the existing crew again with the lead added keeps its id and holds two distinct
        // members. A plain member has no crew list of their own.
        crew.CrewMembers.Add(new CrewMemberModel { crewMember = lead, IsLead = true });
        var saved = await crews.AddCrew(crew);
        Assert.Equal(crew.Id, saved.Id);
        Assert.Equal(2, (await crews.GetCrewListById(lead.Id)).CrewMembers.Select(m => m.Id).Distinct().Count());
        Assert.Null(await crews.GetCrewListById(member.Id));

        // Archiving keeps the user in the full list but drops them from the active one.
        member.Archived = true;
        await new UserEndpoint(service.Api).EditUser(member);
        Assert.Contains(await crews.GetAllUsers(), u => u.Id == member.Id);
        Assert.DoesNotContain(await crews.GetActiveUsers(), u => u.Id == member.Id);
    }
}
