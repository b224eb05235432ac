namespace Fennorio.Ua.Repo.Entities
{
    /// <summary>
    /// A permission, or a grant of one.
    /// </summary>
    public interface IUaPermission
    {
        int id { get; set; }
        string name { get; set; }
        string permission_type { get; set; }
        object expiration_at { get; set; }
    }
}
