/*
 * Declares the shared HTTP layer: the ApiClient and CheckfrontApiClient instances, credential
 * login returning an AuthenticatedUser, a token-based user-info lookup and logoff.
 */
using HelperLibrary.Models;
using System.Net.Http;

namespace HelperLibrary.API.Interfaces
{
    public interface IAPIHelper
    {
        HttpClient ApiClient { get; }

        HttpClient CheckfrontApiClient { get; }

        void LogOffUser();

        Task<AuthenticatedUser> Authenticate(string username, string password);

        Task GetLoggedInUserInfo(string token);
    }
}
