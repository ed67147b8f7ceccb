/*
 * A guest who signed meeting minutes, with their name and company.
 */
namespace HelperLibrary.Models;

public class MeetingMinutesGuestSignoff
{
    public int Id { get; set; }
    public string Name { get; set; }
    public string Company { get; set; }
}
