using Fennorio.Ua.Repo.Entities;

namespace Fennorio.Ua.Repo.Models
{
    /// <seealso cref="Fennorio.Ua.Repo.Entities.IUaSiteLicensePackage" />
    public class UaSiteLicensePackage : IUaSiteLicensePackage
    {
        /// <summary>
        /// Gets or sets the package.
        /// </summary>
        /// <value>
        /// The package.
        /// </value>
        public IUaPackageId[] packages { get; set; }
    }
}
