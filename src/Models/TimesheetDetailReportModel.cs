/*
 * A report row for one timesheet detail that extends QueryStringParameters. It has a date range,
 * an int id plus name for each of client, task and worksite, a string id plus name for the crew
 * member and crew lead, and the detail itself.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;
using HelperLibrary.API;

namespace HelperLibrary.Models;

public class TimesheetDetailReportModel : QueryStringParameters
{
    public int TimesheetId { get; set; }
    public DateTime StartDate { get; set; }
    public DateTime EndDate { get; set; }
    public int ClientId { get; set; }
    public string ClientName { get; set; }
    public int WorkTaskId { get; set; }
    public string TaskName { get; set; }
    public int WorkSiteId { get; set; }
    public string WorkSiteName { get; set; }
    public string CrewMemberId { get; set; }
    public string CrewMemberName { get; set; }
    public string CrewLeadId { get; set; }
    public string CrewLeadName { get; set; }
    public TimesheetDetailModel Detail { get; set; }
}
