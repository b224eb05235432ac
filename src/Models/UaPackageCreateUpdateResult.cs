namespace Fennorio.Ua.Repo.Models
{
    /// <summary>
    /// Response to creating or updating a package.
    /// </summary>
    public class UaPackageCreateUpdateResult
    {

        /// <summary>
        /// Gets or sets the data.
        /// </summary>
        /// <value>
        /// The data.
        /// </value>
        public Data data { get; set; }

        /// <summary>
        /// Holds the package id.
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
