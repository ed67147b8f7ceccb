/*
 * Links an ops record to a timesheet, with its own product litres figure and a separate
 * Old_OpsRecordId.
 */
namespace HelperLibrary.Models;

public class TimesheetOpsModel
{
    public int Id { get; set; }
    public int TimesheetId { get; set; }
    public OpsRecordModel OpsRecord { get; set; }
    public int Old_OpsRecordId { get; set; }
    public decimal ProductLitres { get; set; }
}
