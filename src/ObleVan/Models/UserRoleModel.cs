/*
 * Pairs a user id with one role name.
 */
namespace ObleVan.Models
{
    public class UserRoleModel
    {
        public string UserId { get; set; }
		public string RoleName { get; set; }
    }
}
