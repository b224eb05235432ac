namespace Fennorio.Ua.Resources
{
    /// <summary>
    /// Message formats of the repos, each filled by string.Format with its one value.
    /// </summary>
    public static class SR
    {
        public const string UserNotFound_P1 = "User {0} was not found.";
        public const string UnexpectedErrorWith_P1 = "Unexpected error: {0}";
        public const string KeyCodeNotFound_P1 = "Key code {0} was not found.";
        public const string MissingPackageIdForAllPackagesSiteLicense_Id = "Site license {0} does not cover all packages, so a package id is needed to redeem it.";
    }
}
