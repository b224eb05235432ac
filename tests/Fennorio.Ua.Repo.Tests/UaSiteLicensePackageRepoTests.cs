/*
 * Checks that packages attached to a license not covering all packages appear, in order, when the
 * license is read by code. It also checks that Delete removes one of them by package id.
 */
using System.Linq;
using Fennorio.Ua.Repo.Entities;
using Fennorio.Ua.Repo.Models;
using Xunit;

namespace Fennorio.Ua.Repo.Tests
{
    public class UaSiteLicensePackageRepoTests : UaTestBase
    {
        private readonly UaSiteLicensePackageRepo repo = new UaSiteLicensePackageRepo();

        [Fact]
        public void Create_AddsThePackages_ThatGetByCodeShows_AndDeleteRemovesOne()
        {
            var (id, code) = NewLicenseCode(allPackages: false);
            string first = Unique("pkg"), second = Unique("pkg");
            int firstId = NewPackage(first), secondId = NewPackage(second);

            // Packages are sent as UaPackageId wrappers around the created ids, and Create answers
            // the license id.
            var created = repo.Create(id, new UaSiteLicensePackage { packages = new IUaPackageId[] { new UaPackageId(firstId), new UaPackageId(secondId) } });

            Assert.Equal(id, created.Data);
            Assert.Equal(new[] { first, second }, new UaSiteLicenseRepo().Get(code).Data.packages.Select(p => p.name));

            var deleted = repo.Delete(id, firstId);

            Assert.Equal(firstId, deleted.Data);
            Assert.Equal(new[] { second }, new UaSiteLicenseRepo().Get(code).Data.packages.Select(p => p.name));
        }
    }
}
