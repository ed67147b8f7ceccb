namespace HelperLibrary.Models.Interfaces;

public interface IUserModel
{
    string Id { get; set; }
    string FirstName { get; set; }
    string LastName { get; set; }
    DateTime CreatedDate { get; set; }
    string EmailAddress { get; set; }
    Dictionary<string, string> Roles { get; set; }
    List<CertificateModel> Certificates { get; set; }
    bool Enabled { get; set; }
    bool IsLead { get; set; }
    bool Archived { get; set; }
    List<TimesheetModel> Timesheets { get; set; }
    CrewListModel CrewList { get; set; }
}
