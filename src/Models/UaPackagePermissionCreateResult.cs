namespace Fennorio.Ua.Repo.Models
{
    /// <summary>
    /// Response to creating permissions on a package.
    /// </summary>
    public class UaPackagePermissionCreateResult
    {
        /// <summary>
        /// Gets or sets the data.
        /// </summary>
        /// <value>
        /// The data.
        /// </value>
        public Data data { get; set; }

        /// <summary>
        /// Holds the package id and the granted permission names.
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
            /// <summary>
            /// Gets or sets the permissions.
            /// </summary>
            /// <value>
            /// The permissions.
            /// </value>
            public string[] permissions { get; set; }
        }
    }
}
