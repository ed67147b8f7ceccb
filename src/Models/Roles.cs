/*
 * A role's id and name.
 */
namespace HelperLibrary.Models;

public class Roles
{
    public int Id { get; set; }
    public string RoleName { get; set; }
}
