/*
 * Declares a package record; its three timestamps are typed object, so Mapper passes them through
 * unconverted.
 */
namespace Fennorio.Ua.Repo.Entities
{
    /// <summary>
    /// A UA package.
    /// </summary>
    public interface IUaPackage
    {
        int id { get; set; }
        string name { get; set; }
        object created_at { get; set; }
        object updated_at { get; set; }
        object deleted_at { get; set; }
    }
}
