/*
 * Tests the vehicle, vehicle-use and checklist endpoints on the shared service. Vehicles are
 * created, then found again by unit number to learn their ids. Checklists are filed for one
 * vehicle on two dates, and the vehicle's latest-checklist summary is checked before and after its
 * corrective action is completed.
 */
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
        // A vehicle is also found by the user it is assigned to, and an unknown user gives null.
        Assert.Equal(created.Id, (await vehicles.GetVehicleByUserId(user.Id)).Id);
        Assert.Null(await vehicles.GetVehicleByUserId("no-such-user"));
    }

    [Fact]
    public async Task VehicleUseIsStoredWithItsId()
    {
        var uses = new VehicleUseEndpoint(service.Api);
        // Unlike vehicles, a new use comes back with its id, which the edit below needs.
        var added = await uses.AddVehicleUse(new VehicleUseModel { VehicleId = 3, DayPart = 0.5m, DailyKm = 120 });
        Assert.NotEqual(0, added.Id);
        Assert.Contains(await uses.GetAll(), u => u.Id == added.Id && u.DailyKm == 120);

        added.DailyKm = 150;
        Assert.True(await uses.EditVehicleUse(added));
        Assert.Equal(150, (await uses.GetVehicleUseById(added.Id)).DailyKm);
    }

    [Fact]
    public async Task VehicleChecklistsTrackCorrectiveActions()
    {
        var checklists = new VehicleCheckListEndpoint(service.Api);
        var vehicles = new VehicleEndpoint(service.Api);
        var required = await checklists.GetVehicleCheckList();
        // Three required items are seeded, and each answer below uses the first.
        Assert.Equal(3, required.CheckListItems.Count);
        await vehicles.CreateVehicle(new VehicleModel { UnitNumber = "C-7", License = "CHK7" });
        var vehicle = (await vehicles.GetAll()).Single(v => v.UnitNumber == "C-7");

        // Builds an answer to the first item, with a corrective action only when asked for one.
        CompletedCheckListItemModel Answer(string result, bool needsAction) => new()
        {
            CheckListItem = required.CheckListItems[0], Result = result,
            CorrectiveAction = needsAction ? new ChecklistCorrectiveAction { ProblemDescription = "Worn tire", Priority = "High" } : null
        };
        Assert.True(await checklists.CreateVehicleCheckList(new VehicleCheckListModel
        {
            Vehicle = vehicle, InspectionDate = DateTime.Today.AddDays(-7), ChecklistItems = new() { Answer("Yes", false) }
        }));
        Assert.True(await checklists.CreateVehicleCheckList(new VehicleCheckListModel
        {
            Vehicle = vehicle, InspectionDate = DateTime.Today, Kms = 1200, ChecklistItems = new() { Answer("No", true) }
        }));

        // The vehicle's checklist lookup gives the newest one, filed today with 1200 km, and its
        // action is tied back to it.
        var latest = await checklists.GetVehicleCheckListByVehicleId(vehicle.Id);
        Assert.Equal(1200, latest.Kms);
        var action = latest.ChecklistItems.Single().CorrectiveAction;
        Assert.Equal(latest.Id, action.CheckListId);
        Assert.NotEqual(0, action.Id);
        Assert.Equal(latest.Id, Assert.Single(await checklists.GetVehicleCorrectiveActionsById(vehicle.Id)).Id);
        // The one-day window around a week ago catches only the older checklist for this vehicle.
        Assert.Single(await checklists.GetAllVehicleCheckLists(DateTime.Today.AddDays(-8), DateTime.Today.AddDays(-6)), c => c.Vehicle.Id == vehicle.Id);

        // The summary counts actions by whether DateCompleted is set: one open before the edit,
        // one complete after.
        Assert.Equal(1, (await vehicles.GetLatestChecklists()).Single(s => s.VehicleId == vehicle.Id).IncompleteCorrectiveActions);
        action.DateCompleted = DateTime.Today;
        Assert.True(await checklists.EditCorrectiveActions(latest));
        Assert.NotNull((await checklists.GetVehicleCheckListById(latest.Id)).ChecklistItems.Single().CorrectiveAction.DateCompleted);
        var summary = (await vehicles.GetLatestChecklists()).Single(s => s.VehicleId == vehicle.Id);
        Assert.Equal(DateTime.Today, summary.LastInspectionDate);
        Assert.Equal(0, summary.IncompleteCorrectiveActions);
        Assert.Equal(1, summary.CompleteCorrectiveActions);
    }
}
