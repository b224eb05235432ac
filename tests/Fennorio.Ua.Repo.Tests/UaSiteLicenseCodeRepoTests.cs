/*
 * Tests that one site license can hold several codes, each distinct and linked back to its license
 * id. It also tests that disabling and then enabling a code flips the active flag seen by both
 * GetSiteLicenseCodeUsage and UaSiteLicenseRepo.Get.
 */
using System.Linq;
using Xunit;

namespace Fennorio.Ua.Repo.Tests
{
    public class UaSiteLicenseCodeRepoTests : UaTestBase
    {
        private readonly UaSiteLicenseCodeRepo repo = new UaSiteLicenseCodeRepo();

        [Fact]
        public void Create_GivesEachCodeOfTheLicenseItsOwnCode()
        {
            var (id, code) = NewLicenseCode(allPackages: true);

            var another = repo.Create(id);

            Assert.False(another.Error, another.Message);
            Assert.NotEqual(code, another.Data);
            Assert.Equal(id, repo.GetSiteLicenseCodeUsage(another.Data).Data.Single().site_license_id);
        }

        [Fact]
        public void DisableSitelicenseCode_ThenEnable_SetsTheCodeActiveFlag()
        {
            var (_, code) = NewLicenseCode(allPackages: true);

            var disabled = repo.DisableSitelicenseCode(code);

            Assert.True(disabled.Data);
            Assert.False(repo.GetSiteLicenseCodeUsage(code).Data.Single().active);
            // The license lookup by code reports the code's state as codeActive, separately from
            // the license's own active flag.
            Assert.False(new UaSiteLicenseRepo().Get(code).Data.codeActive);

            var enabled = repo.EnableSitelicenseCode(code);

            Assert.True(enabled.Data);
            Assert.True(repo.GetSiteLicenseCodeUsage(code).Data.Single().active);
        }
    }
}
