/*
 * Declares meeting-minutes calls: create minutes for a list of users plus a management string,
 * list a user's sign-offs, fetch minutes by Id, and record a sign-off.
 */
using HelperLibrary.Models;

namespace HelperLibrary.API.Interfaces
{
    public interface IMeetingMinutes
    {
        Task<bool> CreateMeetingMinutes(MeetingMinutes model, List<string> users, string management);

        Task<List<MeetingMinutes>> GetSignoffs(string UserID);

        Task<MeetingMinutes> GetMeetingMinutes(int Id);

        Task<bool> CreateSignOff(MeetingMinutes model);
    }
}
