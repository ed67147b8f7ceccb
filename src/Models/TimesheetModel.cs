/*
 * A crew lead's timesheet for a pay period, with its detail rows, status and ops links.
 */
using System.Collections.Generic;

namespace HelperLibrary.Models;

public class TimesheetModel
{
    public int Id { get; set; }
    public PayPeriodModel PayPeriod { get; set; } = new PayPeriodModel();
    public string CrewLeadId { get; set; }
    /// <summary>
    /// PayPeriod and TimesheetDetails start as new objects, while Status and TimesheetOps stay null
    /// until assigned.
    /// </summary>
    public List<TimesheetDetailModel> TimesheetDetails { get; set; } = new List<TimesheetDetailModel>();
    public TimesheetStatusModel Status { get; set; }
    public List<TimesheetOpsModel> TimesheetOps { get; set; }
}
