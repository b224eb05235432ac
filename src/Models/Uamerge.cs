/*
 * Pair of user ids, source and destination, serialized by mergePrepare.
 */
namespace Fennorio.Ua.Repo.Models
{
    public class Uamerge
    {
     public int source_user { get; set; }
     public int dest_user { get; set; }
    }
}
