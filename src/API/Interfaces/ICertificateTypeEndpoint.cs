/*
 * Declares certificate-type operations: list all, fetch by Id, and create or edit, where each
 * write reports its outcome as a bool.
 */
using HelperLibrary.Models;

namespace HelperLibrary.API.Interfaces
{
    public interface ICertificateTypeEndpoint
    {
        Task<List<CertificateTypeModel>> GetAll();

        Task<bool> CreateCertificateType(CertificateTypeModel model);

        Task<bool> EditCertificateType(CertificateTypeModel model);

        Task<CertificateTypeModel> GetCertificateTypeById(int Id);
    }
}
