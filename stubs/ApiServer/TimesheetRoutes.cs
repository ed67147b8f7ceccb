// Stand-in for the company's web service, which can't be had here: pay periods, timesheets,
// their queries and the payroll and report routes, all computed from the stored timesheets.
using HelperLibrary.Models;
using Microsoft.AspNetCore.Mvc;

public static partial class StubServer
{
    private static void MapTimesheets(WebApplication app, Store store)
    {
        var periods = store.All<PayPeriodModel>();
        app.MapGet("/api/Timesheet/GetAllPayPeriods", () => periods);
        app.MapGet("/api/Timesheet/GetCurrentPayPeriods", () => periods.Where(p => p.StartDate <= DateTime.Today).TakeLast(2));
        app.MapGet("/api/Timesheet/GetAllPreviousPayPeriods", () => periods.Where(p => p.EndDate < DateTime.Today));
        app.MapGet("/api/GetPayPeriodsByDate", () => periods.OrderByDescending(p => p.StartDate));

        app.MapPost("/api/Timesheet/AddTimesheet", (TimesheetModel timesheet) =>
        {
            var newDetails = timesheet.TimesheetDetails.Where(d => d.Id == 0).ToList();
            var stored = store.Find<TimesheetModel>(timesheet.Id) ?? store.All<TimesheetModel>()
                .FirstOrDefault(t => t.PayPeriod?.Id == timesheet.PayPeriod?.Id && t.CrewLeadId == timesheet.CrewLeadId);
            if (stored == null)
            {
                stored = store.Add(timesheet);
                stored.Status = new TimesheetStatusModel { Id = 1, Status = "Open" };
                stored.TimesheetDetails = new();
            }
            store.Number(newDetails);
            foreach (var detail in newDetails)
            {
                detail.TimesheetId = stored.Id;
                stored.TimesheetDetails.Add(detail);
            }
            return stored;
        });

        app.MapPost("/api/Timesheet/GetTimesheet", (TimesheetBody body) => Found(store.All<TimesheetModel>()
            .FirstOrDefault(t => t.PayPeriod?.Id == body.PayPeriodId && t.CrewLeadId == body.UserId)));

        app.MapPost("/api/Timesheet/EditDetail", (TimesheetDetailModel detail) =>
        {
            var sheet = store.All<TimesheetModel>().FirstOrDefault(t => t.TimesheetDetails.Any(d => d.Id == detail.Id));
            if (sheet == null)
            {
                return Found<TimesheetDetailModel>(null);
            }
            // Updated and Invoiced change only through UpdateTimesheetDetailStatus.
            var index = sheet.TimesheetDetails.FindIndex(d => d.Id == detail.Id);
            detail.TimesheetId = sheet.Id;
            detail.Updated = sheet.TimesheetDetails[index].Updated;
            detail.Invoiced = sheet.TimesheetDetails[index].Invoiced;
            sheet.TimesheetDetails[index] = detail;
            return Found(detail);
        });

        app.MapPost("/api/Timesheet/DeleteDetail", (TimesheetDetailModel detail) =>
            store.All<TimesheetModel>().Sum(t => t.TimesheetDetails.RemoveAll(d => d.Id == detail.Id)) > 0);

        app.MapPost("/api/Timesheet/SubmitTimesheet", (TimesheetModel timesheet) =>
        {
            var stored = store.Find<TimesheetModel>(timesheet.Id);
            if (stored == null)
            {
                return false;
            }
            stored.Status = new TimesheetStatusModel { Id = 2, Status = "Submitted" };
            return true;
        });

        app.MapPost("/api/Timesheet/UpdateTimesheetDetailStatus", (DetailStatusBody body) =>
        {
            var details = Details(store).Select(x => x.Detail).Where(d => body.DetailIds.Contains(d.Id)).ToList();
            details.ForEach(d => { d.Updated = body.Updated; d.Invoiced = body.Invoice; });
            return details;
        });

        app.MapPost("/api/Timesheet/GetTimesheetList", (TimesheetListBody body) => store.All<TimesheetModel>()
            .Where(t => t.CrewLeadId == body.UserId && body.PayPeriods.Any(p => p.Id == t.PayPeriod?.Id)));
        app.MapPost("/api/Timesheet/GetEmployeeTimesheetList", (TimesheetListBody body) => store.All<TimesheetModel>()
            .Where(t => t.TimesheetDetails.Any(d => d.CrewMember?.Id == body.UserId) && body.PayPeriods.Any(p => p.Id == t.PayPeriod?.Id)));

        app.MapPost("/api/Timesheet/GetRemovedUsers", (RemovedUsersBody body) => store.All<TimesheetModel>()
            .Where(t => body.TimesheetIds.Contains(t.Id))
            .SelectMany(t =>
            {
                var crew = CrewOf(store, t.CrewLeadId);
                return t.TimesheetDetails.Select(d => d.CrewMember?.Id).Where(id => id != null && !crew.Contains(id));
            })
            .Distinct()
            .Select(store.FindUser)
            .Where(u => u != null));

        app.MapPost("/api/Timesheet/Admin/GetUserById", (TextIdBody body) => Found(store.FindUser(body.Id)));

        app.MapPost("/api/Timesheet/GetAllTimesheets", (TimesheetDetailParameters filter) =>
            Page(Matching(store, filter), filter).Select(x => new TimesheetDetailParameters
            {
                StartDate = x.Detail.Date, EndDate = x.Detail.Date, ClientId = x.Detail.Client?.Id ?? 0,
                WorkTaskId = x.Detail.WorkTask?.Id ?? 0, WorkSiteId = x.Detail.Worksite?.Id ?? 0,
                CrewLeadId = x.Sheet.CrewLeadId, CrewMemberId = x.Detail.CrewMember?.Id,
                PageNumber = filter.PageNumber, PageSize = filter.PageSize
            }));
        app.MapPost("/api/Timesheet/GetTimesheetSummary", (TimesheetDetailParameters filter) => Summary(store, Matching(store, filter)));
        app.MapPost("/api/Timesheet/GetEmployeeTimesheetSummary", (TimesheetDetailParameters filter) =>
            Summary(store, Matching(store, filter).Where(x => x.Detail.CrewMember?.Id == filter.CrewMemberId)));

        app.MapPost("/api/Timesheet/GetPayrollList", (IdBody body) => Details(store)
            .Where(x => x.Sheet.PayPeriod?.Id == body.Id && x.Detail.CrewMember != null)
            .GroupBy(x => x.Detail.CrewMember.Id)
            .Select(g => new PayrollReportModel
            {
                UserId = g.Key, FirstName = g.First().Detail.CrewMember.FirstName, LastName = g.First().Detail.CrewMember.LastName,
                TotalHours = g.Sum(x => x.Detail.Hours), TotalRental = g.Sum(x => Rental(x.Detail)),
                TotalKMs = g.Sum(x => x.Detail.VehicleUse?.DailyKm ?? 0)
            }));
    }

    private static void MapReports(WebApplication app, Store store)
    {
        app.MapPost("/api/Report/GetDetailedPayrollList", (PayPeriodModel period) => Details(store)
            .Where(x => x.Detail.CrewMember != null && x.Detail.Date >= period.StartDate && x.Detail.Date <= period.EndDate)
            .GroupBy(x => (x.Detail.CrewMember.Id, x.Detail.WorkTask?.Id ?? 0))
            .Select(g =>
            {
                var details = g.Select(x => x.Detail).ToList();
                var items = details.SelectMany(d => d.TimesheetItems ?? new()).ToList();
                return new DetailedPayrollReportModel
                {
                    UserId = g.Key.Item1, FirstName = details[0].CrewMember.FirstName, LastName = details[0].CrewMember.LastName,
                    TaskId = g.Key.Item2, TaskName = details[0].WorkTask?.TaskName,
                    TotalHours = details.Sum(d => d.Hours), Ha = details.Sum(d => d.DailyHa), HaPrice = details.Max(d => d.HaPrice),
                    Items = items,
                    ItemCount = items.Sum(i => i.ItemCount),
                    RentalReimbursements = details.SelectMany(d => d.RentalList ?? new())
                        .Select(r => new KeyValuePair<string, RentalReimbursementModel>(r.Category, r)).ToList(),
                    TotalRental = details.Sum(Rental),
                    DetailIds = details.Select(d => d.Id).ToList()
                };
            }));

        app.MapPost("/api/Report/GetClientTaskList", (ClientRangeBody body) => Details(store)
            .Where(x => x.Detail.Client?.Id == body.ClientId && x.Detail.Date >= body.StartDate && x.Detail.Date <= body.EndDate)
            .Select(x => new ClientTaskReportModel
            {
                Client = x.Detail.Client.ClientName, WorkTask = x.Detail.WorkTask?.TaskName, WorkSite = x.Detail.Worksite?.BlockName,
                Date = x.Detail.Date, TotalHours = x.Detail.Hours, Ha = x.Detail.DailyHa, HaPrice = x.Detail.HaPrice,
                Invoiced = x.Detail.Invoiced, TimesheetDetailId = x.Detail.Id
            }));

        app.MapGet("/api/Report/GetActiveClients", () => store.All<ClientModel>().Where(c => !c.Archived));
        app.MapGet("/api/Report/GetActiveBlockTypes", () => store.All<BlockTypeModel>().Where(t => !t.Archived));

        app.MapPost("/api/Report/GetClientDates", (ClientRangeBody body) =>
        {
            var dates = Details(store).Where(x => x.Detail.Client?.Id == body.ClientId).Select(x => x.Detail.Date).ToList();
            return dates.Count == 0
                ? new Dictionary<string, DateTime>()
                : new Dictionary<string, DateTime> { ["StartDate"] = dates.Min(), ["EndDate"] = dates.Max() };
        });

        app.MapPost("/api/Report/GetSummaryByClient", (WorksiteSummaryBody body) => WorksiteSummary(store, body.ClientId, null));
        app.MapPost("/api/Report/GetSummaryByWorksiteType", (WorksiteSummaryBody body) => WorksiteSummary(store, body.ClientId, body.BlockTypeId));

        app.MapGet("/api/Report/GetTimesheetDetails", ([AsParameters] TimesheetDetailParameters filter) =>
        {
            var matching = Matching(store, filter).ToList();
            return new PagedList<TimesheetDetailModel>
            {
                Items = Page(matching, filter).Select(x => x.Detail).ToList(),
                CurrentPage = filter.PageNumber, PageSize = filter.PageSize, TotalCount = matching.Count,
                TotalPages = (int)Math.Ceiling(matching.Count / (double)filter.PageSize)
            };
        });
    }

    private static IEnumerable<BlockReportModel> WorksiteSummary(Store store, int clientId, int? blockTypeId) => store.All<BlockModel>()
        .Where(b => b.ClientId == clientId && (blockTypeId == null || b.BlockTypeId == blockTypeId))
        .Select(b =>
        {
            var details = Details(store).Select(x => x.Detail).Where(d => d.Worksite?.Id == b.Id).ToList();
            return new BlockReportModel
            {
                Client = store.Find<ClientModel>(clientId)?.ClientName, WorkSite = b.BlockName, WorkSiteId = b.Id,
                WorkSiteType = store.Find<BlockTypeModel>(b.BlockTypeId)?.Name, WorkSiteTypeId = b.BlockTypeId,
                BlockHa = b.BlockHa, RemainingHa = b.RemainingHa,
                TotalHours = details.Sum(d => d.Hours), Ha = details.Sum(d => d.DailyHa),
                StartDate = details.Select(d => d.Date).DefaultIfEmpty().Min(), EndDate = details.Select(d => d.Date).DefaultIfEmpty().Max(),
                BlockComplete = b.Complete, MapSubmitted = b.Map, Invoiced = b.Invoiced
            };
        });

    private static HashSet<string> CrewOf(Store store, string leadId) => store.All<CrewListModel>()
        .Where(c => c.CrewLeadId == leadId).SelectMany(c => c.CrewMembers).Select(m => m.crewMember?.Id).ToHashSet();

    private static IEnumerable<(TimesheetModel Sheet, TimesheetDetailModel Detail)> Details(Store store) =>
        store.All<TimesheetModel>().SelectMany(t => t.TimesheetDetails.Select(d => (t, d)));

    /// <summary>
    /// The details that every filter set matches; a filter left at 0, null or empty matches any.
    /// </summary>
    private static IEnumerable<(TimesheetModel Sheet, TimesheetDetailModel Detail)> Matching(Store store, TimesheetDetailParameters filter) =>
        Details(store).Where(x =>
            (filter.StartDate == null || x.Detail.Date >= filter.StartDate) && (filter.EndDate == null || x.Detail.Date <= filter.EndDate) &&
            (filter.ClientId == 0 || x.Detail.Client?.Id == filter.ClientId) &&
            (filter.WorkTaskId == 0 || x.Detail.WorkTask?.Id == filter.WorkTaskId) &&
            (filter.WorkSiteId == 0 || x.Detail.Worksite?.Id == filter.WorkSiteId) &&
            (string.IsNullOrEmpty(filter.CrewLeadId) || x.Sheet.CrewLeadId == filter.CrewLeadId) &&
            (string.IsNullOrEmpty(filter.CrewMemberId) || x.Detail.CrewMember?.Id == filter.CrewMemberId));

    private static IEnumerable<T> Page<T>(IEnumerable<T> rows, QueryStringParameters paging) =>
        rows.Skip((paging.PageNumber - 1) * paging.PageSize).Take(paging.PageSize);

    private static decimal Rental(TimesheetDetailModel detail) => detail.RentalList?.Sum(r => r.Amount) ?? 0;

    private static TimesheetSummaryModel Summary(Store store, IEnumerable<(TimesheetModel Sheet, TimesheetDetailModel Detail)> rows)
    {
        var details = rows.ToList();
        var items = details.SelectMany(x => x.Detail.TimesheetItems ?? new()).ToList();
        return new TimesheetSummaryModel
        {
            CountDates = details.Select(x => x.Detail.Date.Date).Distinct().Count(),
            CountClients = details.Select(x => x.Detail.Client?.Id).Distinct().Count(),
            CountTasks = details.Select(x => x.Detail.WorkTask?.Id).Distinct().Count(),
            CountBlocks = details.Select(x => x.Detail.Worksite?.Id).Distinct().Count(),
            CountCrew = details.Select(x => x.Detail.CrewMember?.Id).Distinct().Count(),
            CountLeads = details.Select(x => x.Sheet.CrewLeadId).Distinct().Count(),
            SumHours = details.Sum(x => x.Detail.Hours),
            SumHa = details.Sum(x => x.Detail.DailyHa),
            SumHaPrice = details.Sum(x => x.Detail.DailyHa * x.Detail.HaPrice),
            SumItems = items.Sum(i => i.ItemCount),
            SumItemPrice = items.Sum(i => i.ItemPrice),
            SumTruckDays = details.Sum(x => x.Detail.VehicleUse?.DayPart ?? 0),
            SumKm = details.Sum(x => x.Detail.VehicleUse?.DailyKm ?? 0),
            SumRental = details.Sum(x => Rental(x.Detail)),
            CountRecords = details.Count,
            TaskList = NameList(details.Select(x => x.Detail.WorkTask).Where(t => t != null), t => t.Id, t => t.TaskName),
            BlockList = NameList(details.Select(x => x.Detail.Worksite).Where(b => b != null), b => b.Id, b => b.BlockName),
            ClientList = NameList(details.Select(x => x.Detail.Client).Where(c => c != null), c => c.Id, c => c.ClientName),
            CrewMemberList = NameList(details.Select(x => x.Detail.CrewMember).Where(u => u != null), u => u.Id, FullName),
            LeadList = NameList(details.Select(x => store.FindUser(x.Sheet.CrewLeadId)).Where(u => u != null), u => u.Id, FullName)
        };
    }

    private static Dictionary<TKey, string> NameList<T, TKey>(IEnumerable<T> items, Func<T, TKey> key, Func<T, string> name) =>
        items.GroupBy(key).ToDictionary(g => g.Key, g => name(g.First()));

    private static string FullName(UserModel user) => $"{user.FirstName} {user.LastName}";

    public record TimesheetBody(int PayPeriodId, string UserId);

    public record TimesheetListBody(List<PayPeriodModel> PayPeriods, string UserId);

    public record DetailStatusBody(List<int> DetailIds, bool Updated, bool Invoice);

    public record RemovedUsersBody(List<int> TimesheetIds);

    public record ClientRangeBody(int ClientId, DateTime StartDate, DateTime EndDate);

    public record WorksiteSummaryBody(int ClientId, int BlockTypeId);
}
