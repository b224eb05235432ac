namespace Fennorio.Ua.Repo.Entities
{
    /// <summary>
    /// A package named by its id.
    /// </summary>
    public interface IUaPackageId
    {
        int package_id { get; set; }
    }
}
