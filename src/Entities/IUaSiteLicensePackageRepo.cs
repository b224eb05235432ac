namespace Fennorio.Ua.Repo.Entities
{
    /// <summary>
    /// UA site license package services.
    /// </summary>
    public interface IUaSiteLicensePackageRepo
    {
        IResult<int> Create(int site_license_id, IUaSiteLicensePackage siteLicensePackage);
        IResult<int> Delete(int site_license_id, int package_id);
    }
}
