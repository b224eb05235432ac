/*
 * Response shapes for the merge calls: MergeDataResult nests data.ua.merge_id for mergePrepare,
 * and MergeRunDataResult carries a plain string for mergeCommit.
 */
namespace Fennorio.Ua.Repo.Models
{
    public class UamergeCommit
    {
       
        public class UAResultData
        {
            public MergeData ua { get; set; }
        }

        public class MergeDataResult
        {
            public UAResultData data { get; set; }
        }

        public class MergeData
        {
            public string merge_id { get; set; }
        }

        public class MergeRunDataResult
        {
            public string data { get; set; }
        }
    }
}
