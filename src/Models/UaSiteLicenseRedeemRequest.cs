namespace Fennorio.Ua.Repo.Models
{
    /// <summary>
    /// Body for redeeming a site license for one user and a set of packages.
    /// </summary>
    public class UaSiteLicenseRedeemRequest
    {
        /// <summary>
        /// Gets or sets the user identifier.
        /// </summary>
        /// <value>
        /// The user identifier.
        /// </value>
        public int user_id { get; set; }
        /// <summary>
        /// Gets or sets the package ids.
        /// </summary>
        /// <value>
        /// The package ids.
        /// </value>
        public int[] package_ids { get; set; }
    }
}
