/*
 * Declares reporting queries: a detailed payroll report for a pay period and client task lists for
 * a date range. For a client it also gives the active clients, block types and a name-to-date
 * dictionary. It adds block summaries by client or by worksite type, and paged timesheet details
 * driven by a parameters object.
 */
using HelperLibrary.Models;

namespace HelperLibrary.API.Interfaces
{
    public interface IReportEndpoint
    {
        Task<List<DetailedPayrollReportModel>> GetDetailedPayrollReport(PayPeriodModel model);

        Task<List<ClientTaskReportModel>> GetClientTaskList(int ClientId, DateTime startDate, DateTime endDate);

        Task<List<ClientModel>> GetActiveClients();

        Task<Dictionary<string,DateTime>> GetClientDates(int clientId);

        Task<List<BlockTypeModel>> GetActiveBlockTypes(int clientId);

        Task<List<BlockReportModel>> GetSummaryByClient(int clientId, string clientName);

        Task<List<BlockReportModel>> GetSummaryByWorksiteType(int clientId, string clientName, int blockTypeId, string blockTypeName);

        Task<PagedList<TimesheetDetailModel>> GetTimesheetDetails(TimesheetDetailParameters parameters);
    }
}
