/*
 * Wraps name search criteria under the property q; the two-name constructor builds one-element
 * lists through UaSearchData.
 */
using Fennorio.Ua.Repo.Entities;

namespace Fennorio.Ua.Repo.Models
{
    public class Search: ISearch
    {
        public IUaSearchData q { get; set; }

        public Search(IUaSearchData searchData)
        {
            q = searchData;
        }

        public Search(string firstName, string lastName)
        {
            this.q = new UaSearchData(firstName, lastName);
        }
    }
}
