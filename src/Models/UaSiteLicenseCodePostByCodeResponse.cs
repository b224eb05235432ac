using Fennorio.Ua.Repo.Entities;
using Fennorio.Ua.Repo.Lib;
using Newtonsoft.Json;

namespace Fennorio.Ua.Repo.Models
{
    /// <summary>
    /// The property is named Data, but Json.NET's default case-insensitive matching still maps it
    /// to the "data" field.
    /// </summary>
    public class UaSiteLicenseCodePostByCodeResponse
    {
        public UaSiteLicenseCode[] Data { get; set; }
    }


    /// <summary>
    /// Site License information for a code.
    /// </summary>
    /// <seealso cref="Fennorio.Ua.Repo.Entities.IUaSiteLicenseCode" />
    public class UaSiteLicenseCode : IUaSiteLicenseCode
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
        /// Gets or sets a value indicating whether this <see cref="UaSiteLicenseCode"/> is active.
        /// </summary>
        /// <value>
        ///   <c>true</c> if active; otherwise, <c>false</c>.
        /// </value>
        public bool active { get; set; }
        /// <summary>
        /// Gets or sets the available units.
        /// </summary>
        /// <value>
        /// The available units.
        /// </value>
        public int available_units { get; set; }
        /// <summary>
        /// Gets or sets the usage.
        /// </summary>
        /// <value>
        /// The usage.
        /// </value>
        [JsonConverter(typeof(ConcreteTypeConverter<UaSiteLicenseUsage[]>))]
        public IUaSiteLicenseUsage[] usage { get; set; }
    }
}
