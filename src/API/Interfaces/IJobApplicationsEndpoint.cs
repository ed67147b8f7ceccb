/*
 * Declares read-only job-application access: list, fetch by Id, and download files as bytes chosen
 * by filetype.
 */
using HelperLibrary.Models;

namespace HelperLibrary.API.Interfaces
{
    public interface IJobApplicationsEndpoint
    {
        Task<List<CampSiteJobApplication>> GetAll();

        Task<CampSiteJobApplication> GetById(int Id);

        Task<byte[]> DownloadFiles(int Id, string filetype);
    }
}
