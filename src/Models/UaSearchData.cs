/*
 * Name search filter holding lists of first names and last names; the two-string constructor wraps
 * each name in a new one-element list.
 */
using Fennorio.Ua.Repo.Entities;
using System.Collections.Generic;

namespace Fennorio.Ua.Repo.Models
{
    public class UaSearchData : IUaSearchData
    {
        public List<string> first_name_in { get; set; }

        public List<string> last_name_in { get; set; }

        public UaSearchData(string firstName, string lastName)
        {
            this.first_name_in = new List<string>();
            this.last_name_in = new List<string>();
            this.first_name_in.Add(firstName);
            this.last_name_in.Add(lastName);
        }

        /// <summary>
        /// The caller's lists are stored by reference, not copied, so later changes to them show in
        /// this object.
        /// </summary>
        public UaSearchData(List<string> firstNameList, List<string> lastNameList)
        {
            this.first_name_in = firstNameList;
            this.last_name_in = lastNameList;
        }
    }
}
