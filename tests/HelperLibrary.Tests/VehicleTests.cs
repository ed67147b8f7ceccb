namespace HelperLibrary.Tests;

[Collection("service")]
public class VehicleTests(ServiceFixture service)
{
    [Fact]
    public async Task VehiclesAreFoundByIdAndByUser()
    {
        var vehicles = new VehicleEndpoint(service.Api);
        var user = await service.NewUser("Vic");
        Assert.True(await vehicles.CreateVehicle(new VehicleModel { UnitNumber = "T-12", License = "ABC123", User = user.Id, KmRate = 0.55m }));
        var created = (await vehicles.GetAll()).Single(v => v.UnitNumber == "T-12");

        created.DayRate = 80;
        Assert.True(await vehicles.EditVehicle(created));
        Assert.Equal(80, (await vehicles.GetVehicleById(created.Id)).DayRate);
        Assert.Equal(created.Id, (await vehicles.GetVehicleByUserId(user.Id)).Id);
        Assert.Null(await vehicles.GetVehicleByUserId("no-such-user"));
    }

    [Fact]
    public async Task VehicleUseIsStoredWithItsId()
    {
        var uses = new VehicleUseEndpoint(service.Api);
        var added = await uses.AddVehicleUse(new VehicleUseModel { VehicleId = 3, DayPart = 0.5m, DailyKm = 120 });
        Assert.NotEqual(0, added.Id);
        Assert.Contains(await uses.GetAll(), u => u.Id == added.Id && u.DailyKm == 120);

        added.DailyKm = 150;
        Assert.True(await uses.EditVehicleUse(added));
        Assert.Equal(150, (await uses.GetVehicleUseById(added.Id)).DailyKm);
    }
}
