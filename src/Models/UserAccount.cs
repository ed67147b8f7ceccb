namespace HelperLibrary.Models;

/// <summary>
/// The user named on a form or sign-off, by id and name.
/// </summary>
public class UserAccount
{
    public string Id { get; set; }
    public string FirstName { get; set; }
    public string LastName { get; set; }
}
