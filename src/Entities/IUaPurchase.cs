namespace Fennorio.Ua.Repo.Entities
{
    /// <summary>
    /// A purchase of a package.
    /// </summary>
    public interface IUaPurchase
    {
        string package_id { get; set; }
        string authorization_type { get; set; }
        string authorization { get; set; }
    }
}
