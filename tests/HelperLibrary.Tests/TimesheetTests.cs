/*
 * Drives the timesheet and report endpoints end to end against the shared service. Each test
 * builds its own client, task, worksite and crew through Work.Create under a distinct name. It
 * adds one timesheet for the current or previous pay period, then checks how the service edits,
 * filters, pages and adds up those details. Expected totals are sums of the values Work.Detail
 * fills in.
 */
namespace HelperLibrary.Tests;

/// <summary>
/// Pay periods and timesheets, the timesheet queries, payroll and the reports built on them.
/// </summary>
[Collection("service")]
public class TimesheetTests(ServiceFixture service)
{
    private TimesheetEndpoint Timesheets => new(service.Api);

    [Fact]
    public async Task PayPeriodsAreTwoWeeksAndEndWithTheCurrentOne()
    {
        var all = await Timesheets.GetAllPayPeriods();
        // Periods are inclusive, so a start on day 1 and an end on day 14 differ by 13 days.
        Assert.All(all, p => Assert.Equal(13, (p.EndDate - p.StartDate).Days));
        var current = await Timesheets.GetCurrentPayPeriods();
        Assert.Equal(2, current.Count);
        // The second current period is the one that holds today, and the first is the one before
        // it, starting 14 days earlier.
        Assert.InRange(DateTime.Today, current[1].StartDate, current[1].EndDate);
        Assert.Equal(current[1].StartDate.AddDays(-14), current[0].StartDate);
        Assert.Equal(all.Count - 1, (await Timesheets.GetAllPreviousPayPeriods()).Count);
        Assert.Equal(current[1].Id, (await Timesheets.GetPayPeriodsByDate())[0].Id);
    }

    [Fact]
    public async Task TimesheetsAreAddedEditedAndSubmitted()
    {
        var work = await Work.Create(service, "Alder");
        var period = (await Timesheets.GetCurrentPayPeriods())[1];
        Assert.Null(await Timesheets.GetTimesheet(period.Id, work.Lead.Id));

        var sheet = await Timesheets.AddTimesheet(new TimesheetModel
        {
            PayPeriod = period, CrewLeadId = work.Lead.Id, TimesheetDetails = { work.Detail(8), work.Detail(6) }
        });
        Assert.Equal("Open", sheet.Status.Status);
        Assert.All(sheet.TimesheetDetails, d => Assert.Equal(sheet.Id, d.TimesheetId));
        // The returned sheet carries service-assigned ids, which the later edits and deletes need.
        Assert.Equal(2, sheet.TimesheetDetails.Select(d => d.Id).Distinct().Count());

        sheet.TimesheetDetails.Add(work.Detail(4));
        // Sending the returned sheet again with one more detail yields 3 details, not 5, so
        // details that already have ids are kept rather than added twice.
        Assert.Equal(3, (await Timesheets.AddTimesheet(sheet)).TimesheetDetails.Count);

        var detail = sheet.TimesheetDetails[0];
        detail.Hours = 9;
        Assert.Equal(9, (await Timesheets.EditTimesheetDetail(detail)).Hours);
        // Index 1 is the 6-hour detail. With detail 0 raised from 8 to 9 and the 4-hour one left,
        // the stored hours become 9 and 4.
        Assert.True(await Timesheets.DeleteTimesheetDetail(sheet.TimesheetDetails[1]));
        Assert.False(await Timesheets.DeleteTimesheetDetail(new TimesheetDetailModel { Id = -1 }));
        var stored = await Timesheets.GetTimesheet(period.Id, work.Lead.Id);
        Assert.Equal(new[] { 9m, 4m }, stored.TimesheetDetails.Select(d => d.Hours));

        var flagged = await Timesheets.UpdateTimesheetDetailStatus(new List<int> { detail.Id }, true, true);
        Assert.True(Assert.Single(flagged).Updated);
        Assert.True(flagged[0].Invoiced);
        Assert.True(await Timesheets.SubmitTimesheet(stored));
        Assert.Equal("Submitted", (await Timesheets.GetTimesheet(period.Id, work.Lead.Id)).Status.Status);

        // The sheet is found by its lead and by its details' crew member. It is not found by the
        // lead as an employee, since no detail names the lead as crew member.
        Assert.Equal(stored.Id, Assert.Single(await Timesheets.GetTimesheetList(new() { period }, work.Lead.Id)).Id);
        Assert.Equal(stored.Id, Assert.Single(await Timesheets.GetEmployeeTimesheetList(new() { period }, work.Member.Id)).Id);
        Assert.Empty(await Timesheets.GetEmployeeTimesheetList(new() { period }, work.Lead.Id));
        Assert.Equal(work.Lead.FirstName, (await Timesheets.GetUserById(work.Lead.Id)).FirstName);

        // The member is reported while missing from the lead's crew list, and no longer once
        // AddCrew puts them in it.
        Assert.Equal(work.Member.Id, Assert.Single(await Timesheets.GetRemovedUsers(new List<int> { stored.Id })).Id);
        await new CrewListEndpoint(service.Api).AddCrew(new CrewListModel
        {
            CrewLeadId = work.Lead.Id, CrewMembers = { new CrewMemberModel { crewMember = work.Member } }
        });
        Assert.Empty(await Timesheets.GetRemovedUsers(new List<int> { stored.Id }));
    }

    [Fact]
    public async Task SummariesAndPayrollAddUpTheDetails()
    {
        var work = await Work.Create(service, "Birch");
        var period = (await Timesheets.GetCurrentPayPeriods())[1];
        var other = await service.NewUser("Other");
        var withExtras = work.Detail(8);
        withExtras.TimesheetItems = new() { new TimesheetItemModel { ItemCount = 3, ItemPrice = 2.5m } };
        withExtras.VehicleUse = new VehicleUseModel { DayPart = 1, DailyKm = 60 };
        withExtras.RentalList = new() { new RentalReimbursementModel { Category = "Saw", Amount = 25 } };
        var byOther = work.Detail(5);
        byOther.CrewMember = other;
        await Timesheets.AddTimesheet(new TimesheetModel
        {
            PayPeriod = period, CrewLeadId = work.Lead.Id, TimesheetDetails = { withExtras, work.Detail(2), byOther }
        });

        // Filtering by the new client limits the summary to the three details added here: 8 + 2 +
        // 5 = 15 hours, 1.5 ha each for 4.5 ha, and 1.5 × 100 × 3 = 450 for the hectare price.
        var filter = new TimesheetDetailParameters { ClientId = work.Client.Id };
        var summary = await Timesheets.GetTimesheetSummary(filter);
        Assert.Equal(3, summary.CountRecords);
        Assert.Equal(15, summary.SumHours);
        // There are two crew members: the work's member on two details and the other user on one.
        Assert.Equal(2, summary.CountCrew);
        Assert.Equal(1.5m * 3, summary.SumHa);
        Assert.Equal(1.5m * 100 * 3, summary.SumHaPrice);
        Assert.Equal(3, summary.SumItems);
        // The item price sum is 2.5, the price itself, not 3 × 2.5.
        Assert.Equal(2.5m, summary.SumItemPrice);
        Assert.Equal(60, summary.SumKm);
        Assert.Equal(25, summary.SumRental);
        Assert.Equal(work.Client.ClientName, summary.ClientList[work.Client.Id]);
        Assert.Equal($"{work.Lead.FirstName} {work.Lead.LastName}", summary.LeadList[work.Lead.Id]);

        // Adding the member to the filter keeps only the 8- and 2-hour details, giving 10 hours
        // and one crew member.
        filter.CrewMemberId = work.Member.Id;
        var employee = await Timesheets.GetEmployeeTimesheetSummary(filter);
        Assert.Equal(10, employee.SumHours);
        Assert.Equal(work.Member.Id, Assert.Single(employee.CrewMemberList).Key);

        // Three rows with a page size of 2 leave one row on page 2. It is the third detail added,
        // the one by the other user.
        var rows = await Timesheets.GetAllTimesheets(new TimesheetDetailParameters { ClientId = work.Client.Id, PageNumber = 2, PageSize = 2 });
        var row = Assert.Single(rows);
        Assert.Equal(other.Id, row.CrewMemberId);
        Assert.Equal(work.Lead.Id, row.CrewLeadId);
        Assert.Equal(work.Task.Id, row.WorkTaskId);

        // The member's payroll line adds both of their details, and only the extras detail brings
        // rental and kilometres.
        var payroll = (await Timesheets.GetPayrollReport(period)).Single(p => p.UserId == work.Member.Id);
        Assert.Equal(10, payroll.TotalHours);
        Assert.Equal(25, payroll.TotalRental);
        Assert.Equal(60, payroll.TotalKMs);
    }

    [Fact]
    public async Task ReportsAreComputedFromTheDetails()
    {
        var reports = new ReportEndpoint(service.Api);
        var work = await Work.Create(service, "Cedar");
        var period = (await Timesheets.GetCurrentPayPeriods())[0];
        var first = work.Detail(7, period.StartDate);
        var last = work.Detail(3, period.StartDate.AddDays(2));
        await Timesheets.AddTimesheet(new TimesheetModel { PayPeriod = period, CrewLeadId = work.Lead.Id, TimesheetDetails = { first, last } });

        // Both of the member's details collapse into one payroll row that lists their two ids.
        var payroll = Assert.Single(await reports.GetDetailedPayrollReport(period), r => r.UserId == work.Member.Id);
        Assert.Equal(10, payroll.TotalHours);
        Assert.Equal(work.Task.TaskName, payroll.TaskName);
        Assert.Equal(2, payroll.DetailIds.Count);

        // The range from the start date to one day later takes in the 7-hour detail only, since
        // the 3-hour one is two days later.
        var tasks = await reports.GetClientTaskList(work.Client.Id, period.StartDate, period.StartDate.AddDays(1));
        Assert.Equal(7, Assert.Single(tasks).TotalHours);
        Assert.Equal(work.Block.BlockName, tasks[0].WorkSite);

        var dates = await reports.GetClientDates(work.Client.Id);
        Assert.Equal(period.StartDate, dates["StartDate"]);
        Assert.Equal(period.StartDate.AddDays(2), dates["EndDate"]);
        Assert.Contains(await reports.GetActiveClients(), c => c.Id == work.Client.Id);
        Assert.Contains(await reports.GetActiveBlockTypes(work.Client.Id), t => t.Id == work.BlockType.Id);

        // This is a second block for the same client under an unrelated type id. It adds a row to
        // the per-client summary but not to the per-type one.
        await new BlockEndpoint(service.Api).CreateBlock(new BlockModel { ClientId = work.Client.Id, BlockName = "Cedar east", BlockTypeId = work.BlockType.Id + 1000 });
        var byClient = await reports.GetSummaryByClient(work.Client.Id, work.Client.ClientName);
        Assert.Equal(2, byClient.Count);
        var site = byClient.Single(r => r.WorkSiteId == work.Block.Id);
        Assert.Equal(10, site.TotalHours);
        // Two details at 1.5 ha each give 3 ha, and the site's end date is the later detail's
        // date.
        Assert.Equal(3, site.Ha);
        Assert.Equal(period.StartDate.AddDays(2), site.EndDate);
        Assert.Equal(work.BlockType.Name, site.WorkSiteType);
        var byType = await reports.GetSummaryByWorksiteType(work.Client.Id, work.Client.ClientName, work.BlockType.Id, work.BlockType.Name);
        Assert.Equal(work.Block.Id, Assert.Single(byType).WorkSiteId);
    }

    [Fact]
    public async Task TimesheetDetailsAreFilteredAndPagedByTheQueryString()
    {
        var reports = new ReportEndpoint(service.Api);
        var work = await Work.Create(service, "Douglas");
        var period = (await Timesheets.GetCurrentPayPeriods())[0];
        // Day d from 0 to 4 gets d + 1 hours, dated the period start plus d days. The last one is
        // moved to the lead.
        var details = Enumerable.Range(0, 5).Select(day => work.Detail(day + 1, period.StartDate.AddDays(day))).ToList();
        details[4].CrewMember = work.Lead;
        await Timesheets.AddTimesheet(new TimesheetModel { PayPeriod = period, CrewLeadId = work.Lead.Id, TimesheetDetails = details });

        // Filtering on the member from day 1 leaves days 1, 2 and 3 with 2, 3 and 4 hours, since
        // day 4 belongs to the lead. Three rows at two per page give 2 pages, page 2 holds the
        // 4-hour row, and the start date proves inclusive.
        var page = await reports.GetTimesheetDetails(new TimesheetDetailParameters
        {
            ClientId = work.Client.Id, CrewMemberId = work.Member.Id, StartDate = period.StartDate.AddDays(1),
            EndDate = period.StartDate.AddDays(4), PageNumber = 2, PageSize = 2
        });

        Assert.Equal(3, page.TotalCount);
        Assert.Equal(2, page.TotalPages);
        Assert.Equal(2, page.CurrentPage);
        Assert.Equal(4, Assert.Single(page.Items).Hours);
    }

    /// <summary>
    /// A client with a task, a worksite type and worksite, and a crew lead with one member, to put
    /// timesheet details on.
    /// </summary>
    private record Work(ClientModel Client, WorkTaskModel Task, BlockTypeModel BlockType, BlockModel Block, UserModel Lead, UserModel Member)
    {
        /// <summary>
        /// Creates each record, then finds it again with Single by a label built from the name to
        /// learn its id. Each test must therefore pass a name no other test in the collection uses,
        /// or Single throws.
        /// </summary>
        public static async Task<Work> Create(ServiceFixture service, string name)
        {
            var clients = new ClientEndpoint(service.Api);
            await clients.CreateClient(new ClientModel { ClientName = name });
            var client = (await clients.GetAll()).Single(c => c.ClientName == name);
            await new WorkTaskEndpoint(service.Api).CreateWorkTask(new WorkTaskModel { TaskName = name + " planting" });
            var task = (await new WorkTaskEndpoint(service.Api).GetAll()).Single(t => t.TaskName == name + " planting");
            await new BlockTypeEndpoint(service.Api).CreateBlockType(new BlockTypeModel { Name = name + " cutblock", ClientId = client.Id });
            var blockType = (await new BlockTypeEndpoint(service.Api).GetAll()).Single(t => t.Name == name + " cutblock");
            await new BlockEndpoint(service.Api).CreateBlock(new BlockModel { ClientId = client.Id, BlockName = name + " north", BlockTypeId = blockType.Id, BlockHa = 20 });
            var block = (await new BlockEndpoint(service.Api).GetAll()).Single(b => b.BlockName == name + " north");
            return new Work(client, task, blockType, block, await service.NewUser(name + "Lead"), await service.NewUser(name + "Member"));
        }

        /// <summary>
        /// Every detail gets 1.5 daily ha at a price of 100, and today's date unless one is given.
        /// The tests' expected totals are built from these values.
        /// </summary>
        public TimesheetDetailModel Detail(decimal hours, DateTime? date = null) => new()
        {
            Client = Client, WorkTask = Task, BlockType = BlockType, Worksite = Block, CrewMember = Member,
            Hours = hours, DailyHa = 1.5m, HaPrice = 100, Date = date ?? DateTime.Today
        };
    }
}
