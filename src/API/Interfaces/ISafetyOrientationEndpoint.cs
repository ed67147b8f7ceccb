/*
 * Declares the safety-orientation sign-off workflow: assign sign-offs to user Ids, list one user's
 * sign-offs, record one, and fetch one by Id. Supervisors get their own list, completed sign-offs
 * for chosen users within a date range, and OutstandingSignoffs.
 */
using HelperLibrary.Models;

namespace HelperLibrary.API.Interfaces
{
    public interface ISafetyOrientationEndpoint
    {
        Task<bool> CreateSignOff(SafetyOrientation model);

        Task<List<SafetyOrientation>> GetSignoffs(string UserID);

        Task<bool> AssignSignoffs(List<string> users);

        Task<SafetyOrientation> GetSafetyOrientation(int Id);

        Task<List<SafetyOrientation>> GetSupervisorSignoffs();

        Task<List<SafetyOrientation>> GetCompletedSignoffs(List<string> users, DateTime start, DateTime end);

        Task<List<OutstandingSignoffs>> GetOutstandingSignoffs();
    }
}
