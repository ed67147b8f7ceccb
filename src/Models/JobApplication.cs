namespace HelperLibrary.Models;

/// <summary>
/// The applicant's details shared by every kind of job application.
/// </summary>
public class JobApplication
{
    public int Id { get; set; }
    public string FirstName { get; set; }
    public string LastName { get; set; }
    public string EmailAddress { get; set; }
}
