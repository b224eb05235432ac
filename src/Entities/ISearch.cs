namespace Fennorio.Ua.Repo.Entities
{
    /// <summary>
    /// Search request body, with the filter under q.
    /// </summary>
    public interface ISearch
    {
        IUaSearchData q { get; set; }
    }
}
