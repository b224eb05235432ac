namespace Fennorio.Ua.Repo.Entities
{
    /// <summary>
    /// Packages to add to a site license.
    /// </summary>
    public interface IUaSiteLicensePackage
    {
        IUaPackageId[] packages { get; set; }
    }
}
