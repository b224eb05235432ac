namespace Fennorio.Ua.Repo.Models
{
    /// <summary>
    /// result
    /// </summary>
    public class SiteLicenseCodeResult
    {
        /// <summary>
        /// Gets or sets the data.
        /// </summary>
        /// <value>
        /// The data.
        /// </value>
        public Data data { get; set; }

        /// <summary>
        /// Data object for site license code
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
            /// <summary>
            /// Gets or sets the code.
            /// </summary>
            /// <value>
            /// The code.
            /// </value>
            public string code { get; set; }
            /// <summary>
            /// Gets or sets a value indicating whether this <see cref="Data"/> is active.
            /// </summary>
            /// <value>
            ///   <c>true</c> if active; otherwise, <c>false</c>.
            /// </value>
            public bool active { get; set; }
        }
    }
}
