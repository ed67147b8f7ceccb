/*
 * Declares certificate operations: list all, fetch one by Id, and create or edit, where each write
 * returns a bool.
 */
using HelperLibrary.Models;

namespace HelperLibrary.API.Interfaces
{
    public interface ICertificateEndpoint
    {
       
        Task<List<CertificateModel>> GetAll();

        Task<bool> CreateCertificate(CertificateModel model);

        Task<bool> EditCertificate(CertificateModel model);

        Task<CertificateModel> GetCertificateById(int Id);
    }
}
