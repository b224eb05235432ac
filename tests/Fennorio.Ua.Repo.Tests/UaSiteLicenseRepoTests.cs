/*
 * Tests the license life cycle through UaSiteLicenseRepo: create then read by code, update, redeem
 * by users with and without a package id, and deactivate then activate. Each test makes its own
 * license and code through NewLicenseCode, and checks state through Get or
 * GetSiteLicenseCodeUsage.
 */
using System.Linq;
using Fennorio.Ua.Repo.Models;
using Xunit;

namespace Fennorio.Ua.Repo.Tests
{
    public class UaSiteLicenseRepoTests : UaTestBase
    {
        private readonly UaSiteLicenseRepo repo = new UaSiteLicenseRepo();

        [Fact]
        public void Create_ThenGetByCode_AnswersTheLicense()
        {
            var (id, code) = NewLicenseCode(allPackages: true, redemptionLimit: 4);

            var license = repo.Get(code);

            Assert.False(license.Error, license.Message);
            // A fresh license has all its units available, so available_units equals the
            // redemption limit of 4.
            Assert.Equal((id, 4, 4, true), (license.Data.id, license.Data.redemption_limit, license.Data.available_units, license.Data.all_packages));
            Assert.True(license.Data.active);
            Assert.True(license.Data.codeActive);
        }

        [Fact]
        public void Update_KeepsTheFieldsSent()
        {
            var (id, code) = NewLicenseCode(allPackages: false, redemptionLimit: 2);

            // The update sends no all_packages value. The license was created with false, and
            // false is what the test reads back.
            var updated = repo.Update(new UaSiteLicenseForCreateUpdate { id = id, id_for_institution = "campus", redemption_limit = 9 });

            Assert.Equal(id, updated.Data);
            var license = repo.Get(code).Data;
            Assert.Equal(("campus", 9, false), (license.id_for_institution, license.redemption_limit, license.all_packages));
        }

        [Fact]
        public void Redeem_RecordsTheUsage_ThatGetSiteLicenseCodeUsageShows()
        {
            var (_, code) = NewLicenseCode(allPackages: true, redemptionLimit: 3);
            int first = NewUser("Ann", "Lee"), second = NewUser("Bo", "Berg");

            var redeemed = repo.Redeem(first, code);
            // The second redeem's result is not checked here; the usage list below shows whether
            // it succeeded.
            repo.Redeem(second, code);

            Assert.False(redeemed.Error, redeemed.Message);
            var usage = new UaSiteLicenseCodeRepo().GetSiteLicenseCodeUsage(code);
            Assert.False(usage.Error, usage.Message);
            var found = usage.Data.Single();
            Assert.Equal(new[] { first, second }, found.usage.Select(u => u.user_id));
            // Usage entries carry the user's first name and keep redemption order, so index 1 is
            // the second user.
            Assert.Equal("Bo", found.usage[1].first_name);
            // With a limit of 3, two redeems leave 1 available unit.
            Assert.Equal(1, found.available_units);
        }

        [Fact]
        public void Redeem_WithAPackageId_RedeemsALicenseForSomePackages()
        {
            var (_, code) = NewLicenseCode(allPackages: false);
            int user = NewUser();

            // A license for some packages needs a package id; without one the redeem is refused,
            // as ErrorPathTests shows.
            var redeemed = repo.Redeem(user, code, NewPackage(Unique("pkg")));

            Assert.False(redeemed.Error, redeemed.Message);
            Assert.Equal(user, new UaSiteLicenseCodeRepo().GetSiteLicenseCodeUsage(code).Data.Single().usage.Single().user_id);
        }

        [Fact]
        public void Deactivate_ThenActivate_SetsTheLicenseState()
        {
            var (id, code) = NewLicenseCode(allPackages: true);

            var deactivated = repo.Deactivate(id, new UaSiteLicenseDeactivate { deactivation_reason = "expired" });

            Assert.Equal(id, deactivated.Data);
            var license = repo.Get(code).Data;
            // Deactivation stores the reason given in the body along with the inactive state.
            Assert.Equal((false, "expired"), (license.active, license.deactivation_reason));

            var activated = repo.Activate(id);

            Assert.Equal(id, activated.Data);
            Assert.True(repo.Get(code).Data.active);
        }
    }
}
