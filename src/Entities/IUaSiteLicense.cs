/*
 * Declares a site license as read back: nullable start and end dates, a redemption limit, units
 * still available, and the package records attached to it.
 */
using System;

namespace Fennorio.Ua.Repo.Entities
{
    /// <summary>
    /// A site license with its packages.
    /// </summary>
    public interface IUaSiteLicense
    {
        int id { get; set; }
        bool active { get; set; }
        int redemption_limit { get; set; }
        bool codeActive { get; set; }
        DateTime? start_on { get; set; }
        DateTime? end_on { get; set; }
        string renewal_period { get; set; }
        bool all_packages { get; set; }
        string id_for_institution { get; set; }
        string deactivation_reason { get; set; }
        int available_units { get; set; }
        IUaPackage[] packages { get; set; }
    }
}
