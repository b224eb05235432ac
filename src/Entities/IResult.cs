namespace Fennorio.Ua.Repo.Entities
{
    /// <summary>
    /// Outcome of a repo call: Error and Message tell what went wrong, Data holds the answer.
    /// </summary>
    public interface IResult<T>
    {
        bool Error { get; set; }
        string Message { get; set; }
        T Data { get; set; }
    }
}
