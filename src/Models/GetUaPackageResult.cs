using System.Collections.Generic;

namespace Fennorio.Ua.Repo.Models
{
    /// <summary>
    /// Response envelope for a list of packages.
    /// </summary>
    public class GetUaPackageResult
    {
        /// <summary>
        /// Gets or sets the data.
        /// </summary>
        /// <value>
        /// The data.
        /// </value>
        public List<UaPackage> data { get; set; }
    }
}
