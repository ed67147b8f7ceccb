/*
 * Holds an access token and the user name it belongs to.
 */
namespace HelperLibrary.Models
{
    public class AuthenticatedUser
    {
        public string Access_Token { get; set; }
        public string UserName { get; set; }
    }
}
