using System.Collections.Generic;

namespace Fennorio.Ua.Repo.Models
{
    /// <summary>
    /// Response envelope for SearchUserByName, a list of users.
    /// </summary>
    public class GetUaUsersResult
    {
        /// <summary>
        /// Gets or sets the data.
        /// </summary>
        /// <value>
        /// The data.
        /// </value>
        public List<UaUser> data { get; set; }
    }
}
