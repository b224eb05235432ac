namespace Fennorio.Ua.Resources
{
    /// <summary>
    /// Message formats of the repos, each filled by string.Format with its one value.
    /// </summary>
    public static class SR
    {
        public static string UserNotFound_P1 = "User {0} was not found.";
        public static string UnexpectedErrorWith_P1 = "Unexpected error: {0}";
        public static string KeyCodeNotFound_P1 = "Key code {0} was not found.";
        public static string MissingPackageIdForAllPackagesSiteLicense_Id = "Site license {0} does not cover all packages, so a package id is needed to redeem it.";
    }
}
