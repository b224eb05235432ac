namespace Fennorio.Ua.Repo.Models
{
    /// <summary>
    /// Response envelope whose data holds only a site license id.
    /// </summary>
    public class SiteLicenseResult
    {
        /// <summary>
        /// Gets or sets the data.
        /// </summary>
        /// <value>
        /// The data.
        /// </value>
        public Data data { get; set; }
        /// <summary>
        /// The nested Data type holds the site license id.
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
        }
    }
}
