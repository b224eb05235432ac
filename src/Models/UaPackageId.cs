using Fennorio.Ua.Repo.Entities;

namespace Fennorio.Ua.Repo.Models
{
    /// <seealso cref="Fennorio.Ua.Repo.Entities.IUaPackageId" />
    public class UaPackageId : IUaPackageId
    {
        /// <summary>
        /// The constructor lets a package id be wrapped in one call.
        /// </summary>
        public UaPackageId(int Id)
        {
            // Copies the id to the property.
            this.package_id = Id;
        }

        /// <summary>
        /// Gets or sets the package unique identifier.
        /// </summary>
        /// <value>
        /// The unique identifier.
        /// </value>
        public int package_id { get; set; }
    }
}
