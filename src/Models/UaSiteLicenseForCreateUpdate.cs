using Fennorio.Ua.Repo.Entities;

namespace Fennorio.Ua.Repo.Models
{
    /// <summary>
    /// Site License values to be used for Create or Update (PUT)
    /// </summary>
    public class UaSiteLicenseForCreateUpdate : IUaSiteLicenseForCreateUpdate
    {
        /// <summary>
        /// Gets or sets the Site License UA Id.
        /// </summary>
        /// <value>
        /// The Id.
        /// </value>
        public int id { get; set; }

        /// <summary>
        /// Gets or sets the institution Site License id.
        /// </summary>
        /// <value>
        /// The institution identifier.
        /// </value>
        public string id_for_institution { get; set; }

        /// <summary>
        /// Gets or sets the redemption limit.
        /// </summary>
        /// <value>
        /// The redemption limit.
        /// </value>
        public int? redemption_limit { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [all packages].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [all packages]; otherwise, <c>false</c>.
        /// </value>
        public bool? all_packages { get; set; }
    }
}
