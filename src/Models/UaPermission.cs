namespace Fennorio.Ua.Repo.Models
{
    using Entities;

    /// <summary>
    /// A permission as both read from and posted to the service.
    /// </summary>
    public class UaPermission : IUaPermission
    {
        /// <summary>
        /// Gets or sets the permission unique identifier.
        /// </summary>
        /// <value>
        /// The unique identifier.
        /// </value>
        public int id { get; set; }

        /// <summary>
        /// Gets or sets the name.
        /// </summary>
        /// <value>
        /// The name.
        /// </value>
        public string name { get; set; }

        /// <summary>
        /// Gets or sets the permission type.
        /// </summary>
        /// <value>
        /// The permission type.
        /// </value>
        public string permission_type { get; set; }

        /// <summary>
        /// Gets or sets the expiration at.
        /// </summary>
        /// <value>
        /// The expiration at.
        /// </value>
        public object expiration_at { get; set; }
        /// <summary>
        /// POST body for CreateUserPermission, which wraps the array under "permissions".
        /// </summary>
        public class Request
        {
            /// <summary>
            /// Gets or sets the permissions.
            /// </summary>
            /// <value>
            /// The permissions.
            /// </value>
            public UaPermission[] permissions { get; set; }
        }
    }

}
