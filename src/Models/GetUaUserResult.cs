using Fennorio.Ua.Repo.Entities;

namespace Fennorio.Ua.Repo.Models
{
    /// <summary>
    /// Response envelope for GetUser, with the user under data.
    /// </summary>
    public class GetUaUserResult
    {
        /// <summary>
        /// Gets or sets the data.
        /// </summary>
        /// <value>
        /// The data.
        /// </value>
        public UaUser data { get; set; }
    }
}
