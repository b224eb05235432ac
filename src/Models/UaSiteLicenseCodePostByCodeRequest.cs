namespace Fennorio.Ua.Repo.Models
{
    /// <summary>
    /// Get Site License by list of Codes
    /// </summary>
    public class UaSiteLicenseCodePostByCodeRequest
    {
        /// <summary>
        /// The codes are wrapped under q.code_in.
        /// </summary>
        public UaSiteLicenseCodeList q { get; set; }
    }

    public class UaSiteLicenseCodeList
    {
        /// <summary>
        /// The list of codes to look up.
        /// </summary>
        public string[] code_in { get; set; }
    }
}
