/*
 * Signs in against the in-process service. A good sign-in fills the given user model and lets an
 * endpoint call through. Log-off makes the next call on the same helper fail with Unauthorized,
 * and a wrong password makes Authenticate throw.
 */
namespace HelperLibrary.Tests;

[Collection("service")]
public class SignInTests(ServiceFixture service)
{
    [Fact]
    public async Task SignInFillsTheUserAndLogOffEndsTheSession()
    {
        var user = new LoggedInUserModel();
        var api = await service.SignIn(ServiceFixture.AdminEmail, ServiceFixture.AdminPassword, user);

        Assert.Equal("Ada", user.FirstName);
        Assert.Equal(ServiceFixture.AdminEmail, user.EmailAddress);
        Assert.False(string.IsNullOrEmpty(user.Id));
        Assert.False(string.IsNullOrEmpty(user.Token));
        Assert.NotNull(await new ClientEndpoint(api).GetAll());

        // Reusing the same helper ties the Unauthorized failure to its log-off alone.
        api.LogOffUser();
        var error = await Assert.ThrowsAsync<Exception>(() => new ClientEndpoint(api).GetAll());
        Assert.Equal("Unauthorized", error.Message);
    }

    [Fact]
    public async Task WrongPasswordThrows()
    {
        var api = service.NewHelper(new LoggedInUserModel());
        await Assert.ThrowsAsync<Exception>(() => api.Authenticate(ServiceFixture.AdminEmail, "wrong"));
    }
}
