/*
 * The client, task, worksite, crew member and crew lead ids of one summary entry.
 */
namespace HelperLibrary.Models;

public class TimesheetSummaryDetails
{
    public int clientId { get; set; }
    public int worktaskId { get; set; }
    public int worksiteId { get; set; }
    public string crewmemberId { get; set; }
    public string crewleadId { get; set; }

}
