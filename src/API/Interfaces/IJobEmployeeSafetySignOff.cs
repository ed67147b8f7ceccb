/*
 * Declares the sign-off workflow: assign sign-offs to a list of user Ids, list one user's
 * sign-offs, record one, and fetch one by Id. On the supervisor side it lists
 * GetSupervisorSignoffs results, completed sign-offs for chosen users within a date range, and
 * OutstandingSignoffs.
 */
using HelperLibrary.Models;

namespace HelperLibrary.API.Interfaces
{
    public interface IJobEmployeeSafetySignOff
    {
        Task<bool> CreateSignOff(JobEmployeeSafetySignOffModel model);

        Task<List<JobEmployeeSafetySignOffModel>> GetSignoffs(string UserID);

        Task<bool> AssignSignoffs(List<string> users);

        Task<JobEmployeeSafetySignOffModel> GetJSBById(int Id);

        Task<List<JobEmployeeSafetySignOffModel>> GetSupervisorSignoffs();

        Task<List<JobEmployeeSafetySignOffModel>> GetCompletedJSBs(List<string> users, DateTime start, DateTime end);

        Task<List<OutstandingSignoffs>> GetOutstandingSignoffs();
    }
}
