/*
 * Holds a user's profile, roles, certificates, timesheets and crew list. The collections are
 * created empty, so they are not null on a fresh instance, and all three flags start false.
 */
using HelperLibrary.Models.Interfaces;

namespace HelperLibrary.Models;

public class UserModel : IUserModel
{
    public string Id { get; set; }

    public string FirstName { get; set; }

    public string? LastName { get; set; }

    public DateTime CreatedDate { get; set; }

    public string EmailAddress { get; set; }

    public Dictionary<string, string> Roles { get; set; } = new();

    public virtual List<CertificateModel> Certificates { get; set; } = new();

    public bool Enabled { get; set; } = false;

    public bool IsLead { get; set; } = false;

    public bool Archived { get; set; } = false;

    public List<TimesheetModel> Timesheets { get; set; } = new();

    public CrewListModel CrewList { get; set; }
}
