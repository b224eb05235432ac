namespace Fennorio.Ua.Repo.Models
{
    /// <summary>
    /// Response to creating permissions, with permission names as strings.
    /// </summary>
    public class UaPermissionCreateResult
    {
        /// <summary>
        /// Gets or sets the data.
        /// </summary>
        /// <value>
        /// The data.
        /// </value>
        public Data data { get; set; }

        /// <summary>
        /// The permissions come back as strings, not as permission objects.
        /// </summary>
        public class Data
        {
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
