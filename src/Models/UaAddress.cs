using Fennorio.Ua.Repo.Entities;

namespace Fennorio.Ua.Repo.Models
{
    /// <seealso cref="Fennorio.Ua.Repo.Entities.IUaAddress" />
    public class UaAddress : IUaAddress
    {
        /// <summary>
        /// Gets or sets the street address1.
        /// </summary>
        /// <value>
        /// The street address1.
        /// </value>
        public string street_address1 { get; set; }
        /// <summary>
        /// Gets or sets the street address2.
        /// </summary>
        /// <value>
        /// The street address2.
        /// </value>
        public string street_address2 { get; set; }
        /// <summary>
        /// Gets or sets the locality.
        /// </summary>
        /// <value>
        /// The locality.
        /// </value>
        public string locality { get; set; }
        /// <summary>
        /// Gets or sets the city.
        /// </summary>
        /// <value>
        /// The city.
        /// </value>
        public string city { get; set; }
        /// <summary>
        /// Gets or sets the province.
        /// </summary>
        /// <value>
        /// The province or region.
        /// </value>
        public string province { get; set; }
        /// <summary>
        /// Gets or sets the postal code.
        /// </summary>
        /// <value>
        /// The postal code.
        /// </value>
        public string postal_code { get; set; }
        /// <summary>
        /// Gets or sets the country code.
        /// </summary>
        /// <value>
        /// The country code.
        /// </value>
        public string country_code { get; set; }
    }
}
