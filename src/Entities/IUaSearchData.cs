using System.Collections.Generic;

namespace Fennorio.Ua.Repo.Entities
{
    /// <summary>
    /// Name filter of a user search.
    /// </summary>
    public interface IUaSearchData
    {
        List<string> first_name_in { get; set; }
        List<string> last_name_in { get; set; }
    }
}
