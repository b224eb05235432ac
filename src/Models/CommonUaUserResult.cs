namespace Fennorio.Ua.Repo.Models
{
    /// <summary>
    /// Shared envelope returned by the generate, update, suspend and reinstate calls.
    /// </summary>
    public class CommonUaUserResult
    {
        /// <summary>
        /// Gets or sets the data.
        /// </summary>
        /// <value>
        /// The data.
        /// </value>
        public Data data { get; set; }
        /// <summary>
        /// Carries only the affected user's id.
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
        }
    }
}
