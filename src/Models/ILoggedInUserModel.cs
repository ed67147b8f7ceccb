/*
 * Declares the members that an implementing class exposes for the logged-in user's identity, token
 * and creation date, plus a reset method.
 */
namespace HelperLibrary.Models
{
    public interface ILoggedInUserModel
    {
        DateTime CreatedDate { get; set; }
        string EmailAddress { get; set; }
        string FirstName { get; set; }
        string Id { get; set; }
        string LastName { get; set; }
        string Token { get; set; }

        void ResetUserModel();
    }
}
