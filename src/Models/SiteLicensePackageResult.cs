namespace Fennorio.Ua.Repo.Models
{
    /// <summary>
    /// Response to adding packages to a site license, echoing the license id and the package ids.
    /// </summary>
    public class SiteLicensePackageCreateResult
    {
        /// <summary>
        /// Gets or sets the data.
        /// </summary>
        /// <value>
        /// The data.
        /// </value>
        public Data data { get; set; }

        /// <summary>
        /// The packages field holds integer package ids, not package objects.
        /// </summary>
        public class Data
        {
            /// <summary>
            /// Gets or sets the site license identifier.
            /// </summary>
            /// <value>
            /// The site license identifier.
            /// </value>
            public int site_license_id { get; set; }

            /// <summary>
            /// Gets or sets the packages.
            /// </summary>
            /// <value>
            /// The packages.
            /// </value>
            public int[] packages { get; set; }
        }
    }
    
    /// <summary>
    /// Response to removing a package from a site license.
    /// </summary>
    public class SiteLicensePackageDeleteResult
    {
        /// <summary>
        /// Gets or sets the data.
        /// </summary>
        /// <value>
        /// The data.
        /// </value>
        public Data data { get; set; }

        /// <summary>
        /// Holds the id of the removed package.
        /// </summary>
        public class Data
        {
            /// <summary>
            /// Gets or sets the package identifier.
            /// </summary>
            /// <value>
            /// The package identifier.
            /// </value>
            public int package_id { get; set; }
        }
    }
}
