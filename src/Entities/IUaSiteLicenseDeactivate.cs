namespace Fennorio.Ua.Repo.Entities
{
    /// <summary>
    /// Why a site license is deactivated.
    /// </summary>
    public interface IUaSiteLicenseDeactivate
    {
        string deactivation_reason { get; set; }
    }
}
