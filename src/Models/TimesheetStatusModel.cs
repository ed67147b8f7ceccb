/*
 * A timesheet status id and its text.
 */
namespace HelperLibrary.Models;

public class TimesheetStatusModel
{
    public int Id { get; set; }
    public string Status { get; set; }
}
