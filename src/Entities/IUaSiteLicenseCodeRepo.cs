/*
 * Declares the code calls: Create takes a site license id and answers with a string, and the other
 * calls take that code string.
 */
namespace Fennorio.Ua.Repo.Entities
{
    /// <summary>
    /// UA site license code services.
    /// </summary>
    public interface IUaSiteLicenseCodeRepo
    {
        IResult<string> Create(int site_license_id);
        IResult<IUaSiteLicenseCode[]> GetSiteLicenseCodeUsage(string siteLicenseCode);
        IResult<bool> EnableSitelicenseCode(string siteLicenseCode);
        IResult<bool> DisableSitelicenseCode(string siteLicenseCode);
    }
}
