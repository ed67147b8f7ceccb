/*
 * One employee's signature on meeting minutes, holding both a user object and an id string.
 */
using HelperLibrary.API;

namespace HelperLibrary.Models;

public class MeetingMinutesEmployeeSignoff
{
    public int Id { get; set; }
    public UserAccount Employee { get; set; }
    public string Signatue { get; set; }
    public string EmployeeId { get; set; }
    public bool IsManagement { get; set; }
}
