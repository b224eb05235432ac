using Fennorio.Ua.Repo.Entities;
using Fennorio.Ua.Repo.Lib;
using Newtonsoft.Json;
using System;

namespace Fennorio.Ua.Repo.Models
{
    /// <seealso cref="Fennorio.Ua.Repo.Entities.IUaSiteLicense" />
    public class UaSiteLicense : IUaSiteLicense
    {
        /// <summary>
        /// Gets or sets the site license unique identifier.
        /// </summary>
        /// <value>
        /// The unique identifier.
        /// </value>
        public int id { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this <see cref="UaSiteLicense"/> is active.
        /// </summary>
        /// <value>
        ///   <c>true</c> if active; otherwise, <c>false</c>.
        /// </value>
        public bool active { get; set; }
 
        /// <summary>
        /// Gets or sets the redemption limit.
        /// </summary>
        /// <value>
        /// The redemption limit.
        /// </value>
        public int redemption_limit { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [code active].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [code active]; otherwise, <c>false</c>.
        /// </value>
        public bool codeActive { get; set; }

        /// <summary>
        /// Gets or sets the start on.
        /// </summary>
        /// <value>
        /// The start on.
        /// </value>
        public DateTime? start_on { get; set; }

        /// <summary>
        /// Gets or sets the end on.
        /// </summary>
        /// <value>
        /// The end on.
        /// </value>
        public DateTime? end_on { get; set; }

        /// <summary>
        /// Gets or sets the renewal period.
        /// </summary>
        /// <value>
        /// The renewal period.
        /// </value>
        public string renewal_period { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [all packages].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [all packages]; otherwise, <c>false</c>.
        /// </value>
        public bool all_packages { get; set; }

        /// <summary>
        /// Gets or sets the institution identifier.
        /// </summary>
        /// <value>
        /// The institution identifier.
        /// </value>
        public string id_for_institution { get; set; }

        /// <summary>
        /// Gets or sets the deactivation reason.
        /// </summary>
        /// <value>
        /// The deactivation reason.
        /// </value>
        public string deactivation_reason { get; set; }

        /// <summary>
        /// Gets or sets the available units.
        /// </summary>
        /// <value>
        /// The available units.
        /// </value>
        public int available_units { get; set; }

        /// <summary>
        /// Gets or sets the UA package.
        /// </summary>
        /// <value>
        /// The UA package.
        /// </value>
        [JsonConverter(typeof(ConcreteTypeConverter<UaPackage[]>))]
        public IUaPackage[] packages { get; set; }
    }
}
