namespace HelperLibrary.Models;

/// <summary>
/// The details a new account is registered with.
/// </summary>
public class CreateUserModel
{
    public string FirstName { get; set; }
    public string LastName { get; set; }
    public string EmailAddress { get; set; }
    public string Password { get; set; }
}
