namespace Fennorio.Ua.Repo.Entities
{
    /// <summary>
    /// A site license code with its usage.
    /// </summary>
    public interface IUaSiteLicenseCode
    {
        int site_license_id { get; set; }
        string code { get; set; }
        bool active { get; set; }
        int available_units { get; set; }
        IUaSiteLicenseUsage[] usage { get; set; }
    }
}
