/*
 * Declares site license calls: Get looks a license up by a code string, while the others take the
 * numeric license id.
 */
namespace Fennorio.Ua.Repo.Entities
{
    /// <summary>
    /// UA site license services.
    /// </summary>
    public interface IUaSiteLicenseRepo
    {
        IResult<IUaSiteLicense> Get(string siteLicenseCode);
        /// <summary>
        /// packageId is -1 when the caller names no package.
        /// </summary>
        IResult<bool> Redeem(int uaUserId, string siteLicenseCode, int packageId = -1);
        IResult<int> Create(IUaSiteLicenseForCreateUpdate siteLicense);
        IResult<int> Update(IUaSiteLicenseForCreateUpdate siteLicense);
        IResult<int> Activate(int siteLicenseId);
        IResult<int> Deactivate(int siteLicenseId, IUaSiteLicenseDeactivate deactivateSiteLicense);
    }
}
