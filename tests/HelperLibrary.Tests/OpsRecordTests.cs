/*
 * Tests spray (ops) records, certified applicators and herbicide sign-outs against the shared
 * service, plus the validation rules of an ops record without any service. Each service test
 * builds its own user, client, herbicides and pests first, so the lookups by name and id it makes
 * cannot pick up rows left by other tests. The sign-out test feeds a fixed set of movements in
 * litres and then checks the summary and balance figures that the service derives from them.
 */
using System.ComponentModel.DataAnnotations;

namespace HelperLibrary.Tests;

/// <summary>
/// Spray (ops) records with their pests, certified applicators, and herbicide sign-outs.
/// </summary>
[Collection("service")]
public class OpsRecordTests(ServiceFixture service)
{
    /// <summary>
    /// A fresh endpoint is built on each use, each one bound to the admin client in service.Api.
    /// </summary>
    private OpsRecordEndpoint Ops => new(service.Api);

    [Fact]
    public async Task SprayRecordsAreStoredWithTheirNamesAndPests()
    {
        var applicator = await service.NewUser("Sprayer");
        var clientId = await NewClient("Spruce Co");
        var herbicides = new HerbicideEndpoint(service.Api);
        await herbicides.CreateHerbicide(new HerbicideModel { Product = "Vantage", PCPnumber = 1 });
        // The second herbicide serves as the adjuvant, so the record carries two different
        // herbicide ids.
        await herbicides.CreateHerbicide(new HerbicideModel { Product = "Sticker", PCPnumber = 2 });
        var product = (await herbicides.GetAll()).Single(h => h.Product == "Vantage");
        var adjuvant = (await herbicides.GetAll()).Single(h => h.Product == "Sticker");
        await new PestEndpoint(service.Api).CreatePest(new PestModel { PestName = "Thistle" });
        // Broom is never selected, so it must show up among the unselected pests.
        await new PestEndpoint(service.Api).CreatePest(new PestModel { PestName = "Broom" });
        var thistle = (await new PestEndpoint(service.Api).GetAll()).Single(p => p.PestName == "Thistle");

        var created = await Ops.CreateOpsRecord(new OpsRecordModel
        {
            Date = DateTime.Today, ClientId = clientId, UserId = applicator.Id, ProductId = product.Id, ProductLitres = 12,
            AdjuvantId = adjuvant.Id, AdjuvantLitres = 1, AreaTreated = 4, WindDirAm = Directions.NE,
            SelectedPests = { new OpsPestModel { Pest = thistle } }
        });
        // The create response fills in names from the ids sent: client, product, adjuvant, and the
        // user as the name given to NewUser followed by "Tester".
        Assert.Equal("Spruce Co", created.ClientName);
        Assert.Equal("Vantage", created.ProductName);
        Assert.Equal("Sticker", created.AdjuvantName);
        Assert.Equal("Sprayer Tester", created.UserName);
        // The stored pest gets its own non-zero id and the new record's id, though only the pest
        // itself was sent.
        var pest = Assert.Single(await Ops.GetSelectedPests(created.Id));
        Assert.Equal(created.Id, pest.OpsRecordId);
        Assert.NotEqual(0, pest.Id);
        var unselected = await Ops.GetUnselectedPests(created.Id);
        Assert.DoesNotContain(unselected, p => p.Id == thistle.Id);
        Assert.Contains(unselected, p => p.PestName == "Broom");

        created.AreaTreated = 5;
        Assert.True(await Ops.EditOpsRecord(created));
        Assert.Equal(5, (await Ops.GetOpsRecordById(created.Id)).AreaTreated);
        // WindDirAm is checked after the edit to show that an enum value survives it.
        Assert.Equal(Directions.NE, (await Ops.GetOpsRecordById(created.Id)).WindDirAm);
        Assert.Contains(await Ops.GetAll(), r => r.Id == created.Id);
        Assert.Equal(created.Id, Assert.Single(await Ops.GetOpsRecordListByUser(applicator.Id)).Id);

        // The timesheet uses the second current pay period, the same crew lead and today's date;
        // GetOpsRecordListById, given the timesheet's id, must then list this record.
        var timesheet = await new TimesheetEndpoint(service.Api).AddTimesheet(new TimesheetModel
        {
            PayPeriod = (await new TimesheetEndpoint(service.Api).GetCurrentPayPeriods())[1], CrewLeadId = applicator.Id,
            TimesheetDetails = { new TimesheetDetailModel { Date = DateTime.Today, Hours = 8 } }
        });
        Assert.Equal(created.Id, Assert.Single(await Ops.GetOpsRecordListById(timesheet.Id)).Id);

        Assert.True(await Ops.DeleteOpsRecord(created));
        // After deletion the record reads as null.
        Assert.Null(await Ops.GetOpsRecordById(created.Id));
    }

    [Fact]
    public void SprayAmountsOfZeroWrittenWithDecimalsFailTheirRules()
    {
        // Runs the DataAnnotations validator over every property and returns just the messages, so
        // the checks below match on text.
        static List<string> Errors(OpsRecordModel record)
        {
            var results = new List<ValidationResult>();
            Validator.TryValidateObject(record, new ValidationContext(record), results, validateAllProperties: true);
            return results.Select(r => r.ErrorMessage).ToList();
        }

        // Zero written as 0.00m or 0.0m must still break the greater-than-zero rules; small
        // positive values such as 0.05 litres must raise no message ending in " 0".
        var zero = Errors(new OpsRecordModel { ProductLitres = 0.00m, AreaTreated = 0.0m, TempAm = 0.00m, HumAm = 0.0m });
        Assert.Contains("Product Litres must be greater than 0", zero);
        Assert.Contains("Area treated must be greater than 0", zero);
        Assert.Contains("Temperature must be above 0", zero);
        Assert.Contains("Humidity must be above 0", zero);
        var small = Errors(new OpsRecordModel { ProductLitres = 0.05m, AreaTreated = 2.50m, TempAm = 12.0m, HumAm = 40m });
        Assert.DoesNotContain(small, e => e.EndsWith(" 0"));
    }

    [Fact]
    public async Task CertifiedUsersHoldACurrentCertificate()
    {
        var certificates = new CertificateEndpoint(service.Api);
        var current = await service.NewUser("Current");
        var expired = await service.NewUser("Expired");
        var archived = await service.NewUser("Archived");
        // Three users each hold one pesticide certificate: one unexpired, one that expired
        // yesterday, and one unexpired but archived.
        await certificates.CreateCertificate(new CertificateModel { UserId = current.Id, CertificateType = "Pesticide", CertificateNumber = "1", ExpiryDate = DateTime.Today.AddDays(30) });
        await certificates.CreateCertificate(new CertificateModel { UserId = expired.Id, CertificateType = "Pesticide", CertificateNumber = "2", ExpiryDate = DateTime.Today.AddDays(-1) });
        await certificates.CreateCertificate(new CertificateModel { UserId = archived.Id, CertificateType = "Pesticide", CertificateNumber = "3", ExpiryDate = DateTime.Today.AddDays(30), Archived = true });

        var certified = (await Ops.GetCertifiedUsers()).Select(u => u.Id).ToList();

        // Only the user with an unexpired, unarchived certificate counts as certified.
        Assert.Contains(current.Id, certified);
        Assert.DoesNotContain(expired.Id, certified);
        Assert.DoesNotContain(archived.Id, certified);
    }

    [Fact]
    public async Task SignoutsNetIntoTheSummaryAndBalance()
    {
        var user = await service.NewUser("Signer");
        var clientId = await NewClient("Hemlock Ltd");
        // Builds a movement dated 1 June 2026 for the test's user and client, for herbicide 501
        // unless another id is given.
        HerbicideSignoutModel Movement(SignoutTypes type, decimal litres, int herbicideId = 501) => new()
        {
            Date = new DateTime(2026, 6, 1), ClientId = clientId, UserId = user.Id, SignoutType = type,
            HerbicideId = herbicideId, HerbicideName = "Garlon", Litres = litres
        };
        foreach (var movement in new[]
        {
            Movement(SignoutTypes.Delivery, 100), Movement(SignoutTypes.Signout, 20), Movement(SignoutTypes.Return, 5),
            Movement(SignoutTypes.TransferIn, 10), Movement(SignoutTypes.TransferOut, 4), Movement(SignoutTypes.Inventory, 90),
            Movement(SignoutTypes.Signout, 7, 502)
        })
        {
            Assert.True(await Ops.CreateSignout(movement));
        }
        // The ops record uses 15 litres of herbicide 501; it shows up as the balance's OpsRecords
        // figure below.
        await Ops.CreateOpsRecord(new OpsRecordModel { Date = new DateTime(2026, 6, 2), ClientId = clientId, UserId = user.Id, ProductId = 501, ProductLitres = 15 });

        var mine = await Ops.GetSignoutsByUser(user.Id);
        // All seven movements belong to this user, including the one for herbicide 502.
        Assert.Equal(7, mine.Count);
        var returned = mine.Single(s => s.SignoutType == SignoutTypes.Return);
        returned.Litres = 6;
        Assert.True(await Ops.EditSignout(returned));
        // The return is raised from 5 to 6 litres, the figure used in every total below.
        Assert.Equal(6, (await Ops.GetSignoutById(returned.Id)).Litres);
        var wrong = mine.Single(s => s.HerbicideId == 502);
        Assert.True(await Ops.DeleteSignout(wrong));
        Assert.DoesNotContain(await Ops.GetAllSignouts(), s => s.Id == wrong.Id);

        // For this user and client the summary has one row of 14 litres, which equals the 20
        // signed out less the 6 returned.
        var summary = Assert.Single(await Ops.GetSignoutSummaryByUser(user.Id, clientId));
        Assert.Equal(14, summary.Litres);

        var data = await Ops.GetHerbicideBalanceByUser(new HerbicideSignoutParameters { ClientIds = new() { clientId }, SelectedYear = 2026 });
        var balance = data.HerbicideBalanceDictionary[501];
        // Six movements are left once the 502 sign-out is deleted; NetTransfer 6 is 10 transferred
        // in less 4 out, and CalculatedInventory 92 is deliveries 100 plus returns 6 plus net
        // transfers 6 less sign-outs 20, leaving out the 15 litres sprayed and the counted 90.
        Assert.Equal(6, data.HerbicideSignoutParameters.CountRecords);
        Assert.Equal(20, balance.Signouts);
        Assert.Equal(6, balance.Returns);
        Assert.Equal(100, balance.Deliveries);
        Assert.Equal(90, balance.Inventory);
        Assert.Equal(6, balance.NetTransfer);
        Assert.Equal(15, balance.OpsRecords);
        Assert.Equal(100 + 6 + 6 - 20, balance.CalculatedInventory);
        Assert.Equal(6, balance.signoutList.Count);

        // Filtering by user and by the Signout type alone, with no client or year, leaves the
        // single remaining sign-out row.
        var onlySignouts = await Ops.GetHerbicideBalanceByUser(new HerbicideSignoutParameters
        {
            UserIds = new() { user.Id }, SignoutTypes = new() { SignoutTypes.Signout }
        });
        Assert.Equal(1, onlySignouts.HerbicideSignoutParameters.CountRecords);
        // A client id no record uses gives an empty summary.
        Assert.Empty(await Ops.GetSignoutSummaryByUser(user.Id, clientId + 1000));
    }

    /// <summary>
    /// CreateClient returns only a bool, so the new client's id is found by its name.
    /// </summary>
    private async Task<int> NewClient(string name)
    {
        var clients = new ClientEndpoint(service.Api);
        await clients.CreateClient(new ClientModel { ClientName = name });
        return (await clients.GetAll()).Single(c => c.ClientName == name).Id;
    }
}
