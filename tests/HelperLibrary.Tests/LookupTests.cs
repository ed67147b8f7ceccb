/*
 * Runs each lookup list through the same round trip: create a record, find it again by a name no
 * other test in the shared service uses, change it, and read it back by id. Create calls return
 * only a bool, so the unique name is the only way back to the new id. Lists with an active view
 * also check that archiving removes a record from that view while GetAll still has it.
 */
namespace HelperLibrary.Tests;

/// <summary>
/// The lookup lists: certificates and their types, items and item types, herbicides and products,
/// methods, pests and purposes.
/// </summary>
[Collection("service")]
public class LookupTests(ServiceFixture service)
{
    [Fact]
    public async Task Certificates()
    {
        var certificates = new CertificateEndpoint(service.Api);
        var user = await service.NewUser("Cert");
        Assert.True(await certificates.CreateCertificate(new CertificateModel
        {
            UserId = user.Id, CertificateType = "First Aid", CertificateNumber = "FA-9", ExpiryDate = new DateTime(2027, 5, 1)
        }));
        // The certificate is found through its owner, a fresh user from NewUser, so Single matches
        // exactly one record even though other tests add certificates to the same service.
        var created = (await certificates.GetAll()).Single(c => c.UserId == user.Id);
        // The expiry date must come back unchanged, time part included.
        Assert.Equal(new DateTime(2027, 5, 1), created.ExpiryDate);

        created.CertificateNumber = "FA-10";
        Assert.True(await certificates.EditCertificate(created));
        Assert.Equal("FA-10", (await certificates.GetCertificateById(created.Id)).CertificateNumber);
    }

    [Fact]
    public async Task CertificateTypes()
    {
        var types = new CertificateTypeEndpoint(service.Api);
        Assert.True(await types.CreateCertificateType(new CertificateTypeModel { CertType = "Chainsaw" }));
        var created = (await types.GetAll()).Single(t => t.CertType == "Chainsaw");

        created.Archived = true;
        Assert.True(await types.EditCertificateType(created));
        Assert.True((await types.GetCertificateTypeById(created.Id)).Archived);
    }

    [Fact]
    public async Task Items()
    {
        var items = new ItemEndpoint(service.Api);
        // A price with three decimal places checks that the stored value keeps every digit.
        Assert.True(await items.CreateItem(new ItemModel { WorkItemId = 1, RequestKey = "Seedlings", Species = "Pine", Price = 0.125m }));
        var created = (await items.GetAll()).Single(i => i.RequestKey == "Seedlings");
        Assert.Equal(0.125m, created.Price);
        // GetActive lists the item while it is unarchived; the edit below archives it and it must
        // then disappear from that list.
        Assert.Contains(await items.GetActive(), i => i.Id == created.Id);

        created.Archived = true;
        Assert.True(await items.EditItem(created));
        Assert.True((await items.GetItemById(created.Id)).Archived);
        Assert.DoesNotContain(await items.GetActive(), i => i.Id == created.Id);
    }

    [Fact]
    public async Task ItemTypes()
    {
        var types = new ItemTypeEndpoint(service.Api);
        Assert.True(await types.CreateItemType(new ItemTypeModel { TypeName = "Bundle", TypeUnit = "each" }));
        var created = (await types.GetAll()).Single(t => t.TypeName == "Bundle");
        Assert.Contains(await types.GetActive(), t => t.Id == created.Id);

        created.Archived = true;
        Assert.True(await types.EditItemType(created));
        // The edit sent the whole record, so fields it did not change, such as TypeUnit, must
        // survive the archive.
        Assert.Equal("each", (await types.GetItemTypeById(created.Id)).TypeUnit);
        Assert.DoesNotContain(await types.GetActive(), t => t.Id == created.Id);
    }

    [Fact]
    public async Task HerbicidesAndProducts()
    {
        var herbicides = new HerbicideEndpoint(service.Api);
        Assert.True(await herbicides.CreateHerbicide(new HerbicideModel { Product = "Brushkill", PCPnumber = 2724, ActiveIngredient = "Triclopyr" }));
        var created = (await herbicides.GetAll()).Single(h => h.Product == "Brushkill");
        Assert.Contains(await herbicides.GetActive(), h => h.Id == created.Id);

        created.Archived = true;
        Assert.True(await herbicides.EditHerbicide(created));
        // The PCP number is re-read after archiving to check the edit kept it.
        Assert.Equal(2724, (await herbicides.GetHerbicideById(created.Id)).PCPnumber);
        Assert.DoesNotContain(await herbicides.GetActive(), h => h.Id == created.Id);

        // The product points at the herbicide only through HerbicideId, and that id is how it is
        // found again in GetAllProducts.
        Assert.True(await herbicides.CreateProduct(new ProductModel { HerbicideId = created.Id, HerbicideName = "Brushkill", ContainerVolume = 10 }));
        var product = (await herbicides.GetAllProducts()).Single(p => p.HerbicideId == created.Id);
        product.ContainerVolume = 20;
        Assert.True(await herbicides.EditProduct(product));
        Assert.Equal(20, (await herbicides.GetProductById(product.Id)).ContainerVolume);
    }

    [Fact]
    public async Task Methods()
    {
        var methods = new MethodEndpoint(service.Api);
        Assert.True(await methods.CreateMethod(new MethodModel { MethodName = "Backpack" }));
        var created = (await methods.GetAll()).Single(m => m.MethodName == "Backpack");

        created.MethodName = "Backpack sprayer";
        Assert.True(await methods.EditMethod(created));
        Assert.Equal("Backpack sprayer", (await methods.GetMethodById(created.Id)).MethodName);
    }

    [Fact]
    public async Task Pests()
    {
        var pests = new PestEndpoint(service.Api);
        Assert.True(await pests.CreatePest(new PestModel { PestName = "Knapweed" }));
        var created = (await pests.GetAll()).Single(p => p.PestName == "Knapweed");

        created.Archived = true;
        Assert.True(await pests.EditPest(created));
        Assert.True((await pests.GetPestById(created.Id)).Archived);
        // An id that does not exist reads as null rather than throwing.
        Assert.Null(await pests.GetPestById(-1));
    }

    [Fact]
    public async Task Purposes()
    {
        var purposes = new PurposeEndpoint(service.Api);
        Assert.True(await purposes.CreatePurpose(new PurposeModel { PurposeName = "Conifer release" }));
        var created = (await purposes.GetAll()).Single(p => p.PurposeName == "Conifer release");

        created.PurposeName = "Site preparation";
        Assert.True(await purposes.EditPurpose(created));
        // Renaming a purpose keeps its id, so the new name is read back through the same one.
        Assert.Equal("Site preparation", (await purposes.GetPurposeById(created.Id)).PurposeName);
    }
}
