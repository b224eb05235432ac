using System;

namespace Fennorio.Ua.Repo.Entities
{
    /// <summary>
    /// A user's redemption of a site license code.
    /// </summary>
    public interface IUaSiteLicenseUsage
    {
        int user_id { get; set; }
        string username { get; set; }
        string first_name { get; set; }
        string last_name { get; set; }
        string status { get; set; }
        DateTime created_at { get; set; }
        DateTime updated_at { get; set; }
        string[] permissions { get; set; }
    }
}
