/*
 * Declares the awaitable operations for pay periods, timesheets and their detail lines, summaries,
 * payroll reports and user lookups. Each member returns a Task, and writes report their outcome
 * either as a bool or as the returned model.
 */
using HelperLibrary.Models;

namespace HelperLibrary.API.Interfaces;

public interface ITimesheetEndpoint
{
    Task<List<PayPeriodModel>> GetCurrentPayPeriods();
    Task<List<PayPeriodModel>> GetAllPayPeriods();
    Task<List<PayPeriodModel>> GetAllPreviousPayPeriods();
    Task<List<PayPeriodModel>> GetPayPeriodsByDate();
    Task<TimesheetModel> GetTimesheet(int payPeriodId, string userId);
    Task<TimesheetModel> AddTimesheet(TimesheetModel timesheet);
    Task<bool> DeleteTimesheetDetail(TimesheetDetailModel detail);
    Task<TimesheetDetailModel> EditTimesheetDetail(TimesheetDetailModel detail);
    Task<bool> SubmitTimesheet(TimesheetModel timesheet);
    /// <summary>
    /// Takes a list of detail ids plus two independent flags, and returns the affected detail
    /// models as a list.
    /// </summary>
    Task<List<TimesheetDetailModel>> UpdateTimesheetDetailStatus(List<int> detailIds, bool updated, bool invoice);
    Task<List<TimesheetModel>> GetTimesheetList(List<PayPeriodModel> payPeriods, string userId);
    /// <summary>
    /// The parameters type is both the filter argument and the element type of the returned list.
    /// </summary>
    Task<List<TimesheetDetailParameters>> GetAllTimesheets(TimesheetDetailParameters parameters);
    Task<TimesheetSummaryModel> GetTimesheetSummary(TimesheetDetailParameters parameters);
    Task<TimesheetSummaryModel> GetEmployeeTimesheetSummary(TimesheetDetailParameters parameters);
    Task<List<TimesheetModel>> GetEmployeeTimesheetList(List<PayPeriodModel> payPeriods, string userId);
    Task<List<PayrollReportModel>> GetPayrollReport(PayPeriodModel model);
    Task<List<UserModel>> GetRemovedUsers(List<int> idList);
    Task<UserModel> GetUserById(string Id);
}
