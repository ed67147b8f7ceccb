using System;
using System.Collections.Generic;

namespace HelperLibrary.Models;

/// <summary>
/// One line of a timesheet: a crew member's day on a client's worksite and task, with its items,
/// vehicle use and rentals.
/// </summary>
public class TimesheetDetailModel
{
    public int Id { get; set; }
    public BlockTypeModel BlockType { get; set; }
    public BillingUnit BillingUnit { get; set; }
    public WorkTaskModel WorkTask { get; set; }
    public DateTime Date { get; set; }
    public VehicleUseModel VehicleUse { get; set; }
    public decimal Hours { get; set; }
    public UserModel CrewMember { get; set; }
    public BillingType BillingType { get; set; }
    public ClientModel Client { get; set; }
    public BlockModel Worksite { get; set; }
    public decimal DailyHa { get; set; }
    public decimal HaPrice { get; set; }
    public int TimesheetId { get; set; }
    public List<TimesheetItemModel> TimesheetItems { get; set; }
    public string Notes { get; set; }
    public List<RentalReimbursementModel> RentalList { get; set; }
    public int OpsRecordId { get; set; }
    /// <summary>
    /// Status flags set through UpdateTimesheetDetailStatus.
    /// </summary>
    public bool Updated { get; set; }
    public bool Invoiced { get; set; }
}
