/*
 * Declares the postal address that a user carries twice, once for billing and once for shipping.
 */
namespace Fennorio.Ua.Repo.Entities
{
    /// <summary>
    /// A user's postal address.
    /// </summary>
    public interface IUaAddress
    {
        string street_address1 { get; set; }
        string street_address2 { get; set; }
        string locality { get; set; }
        string city { get; set; }
        string province { get; set; }
        string postal_code { get; set; }
        string country_code { get; set; }
    }
}
