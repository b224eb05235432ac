/*
 * Starts one web server shared by every test in the "UA service" collection, and gives tests
 * helpers that create records through the repos. xUnit builds UaServerFixture before the
 * collection's first test and disposes it after the last. The helpers assert success before
 * returning, so a failed setup stops the test at that point.
 */
using System;
using Fennorio.Ua.Repo.Models;
using Microsoft.AspNetCore.Builder;
using Xunit;

namespace Fennorio.Ua.Repo.Tests
{
    /// <summary>
    /// Starts the stand-in for the UA service on the address that App.config names.
    /// </summary>
    public sealed class UaServerFixture : IDisposable
    {
        private readonly WebApplication server = UaServer.Create(new[] { "--urls", "http://127.0.0.1:5091", "--Logging:LogLevel:Default=Warning" });

        public UaServerFixture()
        {
            // Blocking on StartAsync ensures the server is listening before any test in the
            // collection runs.
            server.StartAsync().GetAwaiter().GetResult();
        }

        public void Dispose()
        {
            server.StopAsync().GetAwaiter().GetResult();
        }
    }

    [CollectionDefinition("UA service")]
    public class UaServiceCollection : ICollectionFixture<UaServerFixture>
    {
    }

    /// <summary>
    /// Makes the users, packages and licensed codes that the tests start from, through the repos.
    /// </summary>
    [Collection("UA service")]
    public abstract class UaTestBase
    {
        protected static string Unique(string prefix)
        {
            // Eight hex digits of a new Guid make names differ between tests and runs, so data
            // held by the shared server does not collide.
            return prefix + Guid.NewGuid().ToString("N").Substring(0, 8);
        }

        protected static int NewUser(string first = "Ann", string last = "Lee")
        {
            var result = new UaRepo().GenerateUser(new UaUser { first_name = first, last_name = last, username = Unique("user") });
            Assert.False(result.Error, result.Message);
            return result.Data;
        }

        protected static int NewPackage(string name)
        {
            var result = new UaPackageRepo().CreatePackage(new UaPackage { name = name });
            Assert.False(result.Error, result.Message);
            return result.Data;
        }

        /// <summary>
        /// Creates a license, then one code for it. The code needs the id that the license create
        /// returned, so this order is required.
        /// </summary>
        protected static (int Id, string Code) NewLicenseCode(bool allPackages, int redemptionLimit = 5)
        {
            var license = new UaSiteLicenseRepo().Create(new UaSiteLicenseForCreateUpdate
            {
                id_for_institution = Unique("inst"),
                redemption_limit = redemptionLimit,
                all_packages = allPackages
            });
            Assert.False(license.Error, license.Message);
            var code = new UaSiteLicenseCodeRepo().Create(license.Data);
            Assert.False(code.Error, code.Message);
            return (license.Data, code.Data);
        }

        protected static UaPermission[] Permissions(params string[] names)
        {
            // Every permission is typed as a package permission; only the names vary.
            return Array.ConvertAll(names, n => new UaPermission { name = n, permission_type = "package" });
        }
    }
}
