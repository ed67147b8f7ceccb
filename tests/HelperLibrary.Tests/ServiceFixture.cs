using Microsoft.AspNetCore.Builder;
using Microsoft.Extensions.Configuration;

namespace HelperLibrary.Tests;

/// <summary>
/// Starts the stand-in web service in-process on a free port and signs a real APIHelper in as the
/// seeded admin.
/// </summary>
public class ServiceFixture : IAsyncLifetime
{
    public const string AdminEmail = "admin@example.com";
    public const string AdminPassword = "Admin123!";

    private WebApplication _server;

    public APIHelper Api { get; private set; }
    public LoggedInUserModel Admin { get; } = new();

    public async Task InitializeAsync()
    {
        _server = StubServer.Build(new[] { "--urls", "http://127.0.0.1:0" });
        await _server.StartAsync();
        Api = await SignIn(AdminEmail, AdminPassword, Admin);
    }

    /// <summary>
    /// A helper of its own, signed in with these credentials.
    /// </summary>
    public async Task<APIHelper> SignIn(string email, string password, ILoggedInUserModel user = null)
    {
        var helper = NewHelper(user ?? new LoggedInUserModel());
        var authenticated = await helper.Authenticate(email, password);
        await helper.GetLoggedInUserInfo(authenticated.Access_Token);
        return helper;
    }

    public APIHelper NewHelper(ILoggedInUserModel user)
    {
        var address = _server.Urls.First();
        var config = new ConfigurationBuilder()
            .AddInMemoryCollection(new Dictionary<string, string> { ["apiLocation"] = address, ["checkfrontApiLocation"] = address })
            .Build();
        return new APIHelper(config, user);
    }

    /// <summary>
    /// Registers a user with a unique email address and returns it as the service lists it.
    /// </summary>
    public async Task<UserModel> NewUser(string firstName, string password = "Secret1!")
    {
        var users = new UserEndpoint(Api);
        var email = $"{firstName}.{Guid.NewGuid():N}@example.com";
        await users.CreateUser(new CreateUserModel { FirstName = firstName, LastName = "Tester", EmailAddress = email, Password = password });
        return (await users.GetAllUsers()).Single(u => u.EmailAddress == email);
    }

    public async Task DisposeAsync() => await _server.DisposeAsync();
}

[CollectionDefinition("service")]
public class ServiceCollection : ICollectionFixture<ServiceFixture>
{
}
