/*
 * Package record with id and name; the three timestamps are typed object, so they hold whatever
 * value the serializer produces.
 */
using Fennorio.Ua.Repo.Entities;

namespace Fennorio.Ua.Repo.Models
{
    public class UaPackage : IUaPackage
    {
        public int id { get; set; }

        public string name { get; set; }

        public object created_at { get; set; }

        public object updated_at { get; set; }

        public object deleted_at { get; set; }
    }
}
