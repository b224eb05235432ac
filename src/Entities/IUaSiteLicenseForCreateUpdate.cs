namespace Fennorio.Ua.Repo.Entities
{
    /// <summary>
    /// Site license values for create or update.
    /// </summary>
    public interface IUaSiteLicenseForCreateUpdate
    {
        int id { get; set; }
        string id_for_institution { get; set; }
        int? redemption_limit { get; set; }
        bool? all_packages { get; set; }
    }
}
