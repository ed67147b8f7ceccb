/*
 * Declares awaitable user operations: creating and editing users, lookups, roles, certificates,
 * password reset, crew lists, and campsite categories and assignments. CreateUser returns a Task
 * with no result.
 */
using HelperLibrary.Models;

namespace HelperLibrary.API.Interfaces;

public interface IUserEndpoint
{
    Task CreateUser(CreateUserModel model);
    Task<List<UserModel>> GetAllUsers();
    Task<bool> EditUser(UserModel model);
    /// <summary>
    /// GetUserById and GetById have the same signature, so implementers must supply both.
    /// </summary>
    Task<UserModel> GetUserById(string Id);
    Task<UserModel> GetById(string Id);
    Task<Dictionary<string, string>> GetAllRoles(string accessLevel);
    Task<List<CertificateModel>> GetUserCertificates(string Id);
    Task<List<UserModel>> GetAllCampsiteUsers();
    Task<List<CrewListModel>> GetCrewList(string Id);
    Task<List<CampsiteModel>> GetAllCampsiteCategories();
    Task<bool> ResetPassword(ResetPasswordModel model);
    Task<bool> SaveCampsiteAssignment(List<CampsiteUserAssignment> assignment, string UserId);
    Task<List<CampsiteUserAssignment>> GetCampsiteUserAssignment(string Id);
}
