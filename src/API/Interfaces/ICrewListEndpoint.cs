/*
 * Declares crew operations: fetch a member by int Id or a crew list by string Id, add crew or a
 * crew lead, edit a member, and list all users or only active ones.
 */
using HelperLibrary.Models;

namespace HelperLibrary.API.Interfaces
{
    public interface ICrewListEndpoint
    {
        Task<CrewMemberModel> GetById(int Id);

        Task<CrewListModel> GetCrewListById(string Id);

        Task<CrewListModel> AddCrew(CrewListModel model);

        Task<bool> EditCrewMember(CrewMemberModel model);

        Task<bool> AddCrewLead(CrewListModel model);

        Task<List<UserModel>> GetAllUsers();

        Task<List<UserModel>> GetActiveUsers();
    }
}
