namespace Fennorio.Ua.Repo.Models
{
    /// <summary>
    /// Response to CreateUserPermission.
    /// </summary>
    public class UaUserPermissionCreateResult
    {

        /// <summary>
        /// Gets or sets the data.
        /// </summary>
        /// <value>
        /// The data.
        /// </value>
        public Data data { get; set; }

        /// <summary>
        /// user_id is what CreateUserPermission returns. The permissions field is deserialized but
        /// not read there.
        /// </summary>
        public class Data
        {
            /// <summary>
            /// Gets or sets the user identifier.
            /// </summary>
            /// <value>
            /// The user identifier.
            /// </value>
            public int user_id { get; set; }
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
