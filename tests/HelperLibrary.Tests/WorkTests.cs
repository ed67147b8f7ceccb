/*
 * Creates tasks, work items and a client on the shared service, each under its own name so lookups
 * with Single stay unique. It then links them as defaults and checks both the linked lists and the
 * unassigned lists that leave out what is already linked.
 */
namespace HelperLibrary.Tests;

/// <summary>
/// Work tasks and work items, and the default tasks of clients.
/// </summary>
[Collection("service")]
public class WorkTests(ServiceFixture service)
{
    [Fact]
    public async Task WorkTasksKeepTheirDefaultItems()
    {
        var tasks = new WorkTaskEndpoint(service.Api);
        var workItem = await NewWorkItem("Fuel");
        var other = await NewWorkItem("Flagging");
        var units = await tasks.GetBillingUnits();
        Assert.Contains(units, u => u.Name == "Hectare");

        // Index 1 of the seeded units is taken as Hectare, which the assert below relies on.
        Assert.True(await tasks.CreateWorkTask(new WorkTaskModel { TaskName = "Spacing", DefaultBillingUnit = units[1] }));
        var task = (await tasks.GetAll()).Single(t => t.TaskName == "Spacing");
        Assert.Equal("Hectare", task.DefaultBillingUnit.Name);

        // One edit sets the default items and archives the task. The items survive the read-back,
        // and the task leaves the active list.
        task.DefaultWorkItems = new() { new WorkTaskItemModel { WorkItem = workItem, WorkTaskId = task.Id } };
        task.Archived = true;
        Assert.True(await tasks.EditWorkTask(task));
        Assert.Equal("Fuel", (await tasks.GetWorkTaskByID(task.Id)).DefaultWorkItems.Single().WorkItem.Project);
        Assert.DoesNotContain(await tasks.GetActive(), t => t.Id == task.Id);

        // Items already defaults of the task are left out of its unassigned list, while others
        // stay in.
        var unassigned = await tasks.GetUnassignedWorkItems(task.Id);
        Assert.DoesNotContain(unassigned, i => i.Id == workItem.Id);
        Assert.Contains(unassigned, i => i.Id == other.Id);
    }

    [Fact]
    public async Task WorkItemsListTheirItems()
    {
        var workItems = new WorkItemEndpoint(service.Api);
        var workItem = await NewWorkItem("Planting supplies");
        await new ItemEndpoint(service.Api).CreateItem(new ItemModel { WorkItemId = workItem.Id, RequestKey = "Shovel" });
        // An item filed under another work item id must not show up in this work item's lists.
        await new ItemEndpoint(service.Api).CreateItem(new ItemModel { WorkItemId = workItem.Id + 1000, RequestKey = "Elsewhere" });

        Assert.Contains(await workItems.GetActive(), i => i.Id == workItem.Id);
        // The rental list leaves out this new work item but holds a seeded Equipment rental one.
        Assert.DoesNotContain(await workItems.GetRental(), i => i.Id == workItem.Id);
        Assert.Contains(await workItems.GetRental(), i => i.Project == "Equipment rental");
        Assert.Equal("Shovel", Assert.Single((await workItems.GetWorkItemById(workItem.Id)).AssignedItems).RequestKey);
        Assert.Equal("Shovel", Assert.Single(await workItems.GetAssignedItems(workItem.Id)).RequestKey);

        workItem.Archived = true;
        Assert.True(await workItems.EditWorkItem(workItem));
        Assert.DoesNotContain(await workItems.GetActive(), i => i.Id == workItem.Id);
    }

    [Fact]
    public async Task ClientsListTheirDefaultTasksAndItems()
    {
        var clients = new ClientEndpoint(service.Api);
        var tasks = new WorkTaskEndpoint(service.Api);
        var workItem = await NewWorkItem("Stakes");
        await tasks.CreateWorkTask(new WorkTaskModel { TaskName = "Staking" });
        await tasks.CreateWorkTask(new WorkTaskModel { TaskName = "Surveying" });
        var staking = (await tasks.GetAll()).Single(t => t.TaskName == "Staking");
        var surveying = (await tasks.GetAll()).Single(t => t.TaskName == "Surveying");
        staking.DefaultWorkItems = new() { new WorkTaskItemModel { WorkItem = workItem, WorkTaskId = staking.Id } };
        await tasks.EditWorkTask(staking);

        await clients.CreateClient(new ClientModel { ClientName = "Pine Valley" });
        var client = (await clients.GetAll()).Single(c => c.ClientName == "Pine Valley");
        // The client's default is the Staking task, which brings its own default item through
        // GetDefaultWorkItems.
        client.DefaultWorkTasks = new() { new ClientWorkTaskModel { ClientId = client.Id, WorkTask = staking } };
        await clients.EditClient(client);

        Assert.Equal(staking.Id, Assert.Single(await clients.GetDefaultWorkTasks(client.Id)).WorkTask.Id);
        // Surveying, never linked, stays among the client's unassigned tasks.
        var unassigned = await clients.GetUnassignedWorkTasks(client.Id);
        Assert.DoesNotContain(unassigned, t => t.Id == staking.Id);
        Assert.Contains(unassigned, t => t.Id == surveying.Id);
        Assert.Equal(workItem.Id, Assert.Single(await clients.GetDefaultWorkItems(staking.Id)).WorkItem.Id);
    }

    /// <summary>
    /// Creates a work item and finds it again by project name to learn its id, so each project name
    /// must be unique in the shared service.
    /// </summary>
    private async Task<WorkItemModel> NewWorkItem(string project)
    {
        var workItems = new WorkItemEndpoint(service.Api);
        await workItems.CreateWorkItem(new WorkItemModel { Project = project });
        return (await workItems.GetAll()).Single(i => i.Project == project);
    }
}
