using Fennorio.Ua.Repo.Entities;
namespace Fennorio.Ua.Repo.Models
{
    /// <summary>
    /// Get a UA Site License by Id Response
    /// </summary>
    public class GetUaSiteLicenseByIdResponse
    {
        /// <summary>
        /// Gets or sets the data.
        /// </summary>
        /// <value>
        /// The data.
        /// </value>
        public UaSiteLicense data { get; set; }
    }
}
