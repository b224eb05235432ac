namespace Fennorio.Ua.Repo.Models
{
    /// <summary>
    /// Response envelope for GetUserPermissions.
    /// </summary>
    public class GetUaUserPermissionResult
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
