namespace Fennorio.Ua.Repo.Models
{
    /// <summary>
    /// Response envelope for GetPackagePermissions.
    /// </summary>
    public class GetUaPackagePermissionResult
    {
        /// <summary>
        /// Gets or sets the data.
        /// </summary>
        /// <value>
        /// The data.
        /// </value>
        public UaPermission[] data { get; set; }
    }

}
