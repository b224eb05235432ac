/*
 * Response wrappers, each with a nested Data holding one field: the grant id from a revoke, the
 * purchase id from a return, and a token.
 */
namespace Fennorio.Ua.Repo.Models
{
    public class RevokeGrantForPackageResult
    {
        public Data data { get; set; }

        public class Data
        {
            public int grantId { get; set; }
        }
    }

    public class ReturnProduct
    {
        public Data data { get; set; }
        public class Data
        {
            public string purchase_id { get; set; }
        }
    }

    public class ReturnToken
    {
        public Data data { get; set; }
        public class Data
        {
            public string token { get; set; }
        }
    }
}
