/*
 * Runs a client through create, lookup, rename and archive, then checks that archiving drops it
 * from the active list but not from the full one, and that an unknown id gives null on read and
 * false on edit.
 */
namespace HelperLibrary.Tests;

[Collection("service")]
public class ClientTests(ServiceFixture service)
{
    [Fact]
    public async Task CreateListEditAndActiveList()
    {
        var clients = new ClientEndpoint(service.Api);

        Assert.True(await clients.CreateClient(new ClientModel { ClientName = "Cedar Ridge" }));
        // CreateClient returns only a bool, so the new id is found by name in GetAll.
        var created = (await clients.GetAll()).Single(c => c.ClientName == "Cedar Ridge");

        created.ClientName = "Cedar Ridge Forestry";
        created.Archived = true;
        Assert.True(await clients.EditClient(created));

        var edited = await clients.GetClientNameById(created.Id);
        Assert.Equal("Cedar Ridge Forestry", edited.ClientName);
        Assert.True(edited.Archived);
        Assert.DoesNotContain(await clients.GetActiveClients(), c => c.Id == created.Id);
        Assert.Contains(await clients.GetAll(), c => c.Id == created.Id);
        Assert.Null(await clients.GetClientNameById(-1));
        Assert.False(await clients.EditClient(new ClientModel { Id = -1, ClientName = "Nobody" }));
    }
}
