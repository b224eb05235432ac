using Fennorio.Ua.Repo.Entities;

namespace Fennorio.Ua.Repo.Models
{
    /// <seealso cref="Fennorio.Ua.Repo.Entities.IUaSiteLicenseDeactivate" />
    public class UaSiteLicenseDeactivate : IUaSiteLicenseDeactivate
    {
        /// <summary>
        /// Gets or sets the deactivation reason.
        /// </summary>
        /// <value>
        /// The deactivation reason.
        /// </value>
        public string deactivation_reason { get; set; }
    }
}
