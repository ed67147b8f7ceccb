namespace HelperLibrary.Models;

/// <summary>
/// The account, by email address, and the password it is given.
/// </summary>
public class ResetPasswordModel
{
    public string EmailAddress { get; set; }
    public string Password { get; set; }
}
