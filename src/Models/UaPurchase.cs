/*
 * Purchase fields (package id, authorization type and authorization), each held as a string.
 */
using Fennorio.Ua.Repo.Entities;
using Newtonsoft.Json;

namespace Fennorio.Ua.Repo.Models
{
    public class UaPurchase : IUaPurchase
    {
        public string package_id { get; set; }
        public string authorization_type { get; set; }
        public string authorization { get; set; }
    }
}
