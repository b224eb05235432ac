/*
 * Exercises UaPackageRepo against the running service: created packages appear in GetAllPackages
 * under the returned id, UpdatePackage renames a package and answers the same id, and
 * CreatePermission returns the names it posted.
 */
using System.Linq;
using Fennorio.Ua.Repo.Models;
using Xunit;

namespace Fennorio.Ua.Repo.Tests
{
    public class UaPackageRepoTests : UaTestBase
    {
        private readonly UaPackageRepo repo = new UaPackageRepo();

        [Fact]
        public void CreatePackage_GivesAnIdThatGetAllPackagesLists()
        {
            string first = Unique("pkg"), second = Unique("pkg");

            int firstId = NewPackage(first), secondId = NewPackage(second);

            var all = repo.GetAllPackages();
            Assert.False(all.Error, all.Message);
            // Single fails if the id is listed zero times or several times, so this also checks
            // that ids are not duplicated.
            Assert.Equal(first, all.Data.Single(p => p.id == firstId).name);
            Assert.Equal(second, all.Data.Single(p => p.id == secondId).name);
        }

        [Fact]
        public void UpdatePackage_RenamesThePackage()
        {
            int id = NewPackage(Unique("pkg"));
            string renamed = Unique("renamed");

            var updated = repo.UpdatePackage(id, new UaPackage { name = renamed });

            Assert.Equal(id, updated.Data);
            Assert.Equal(renamed, repo.GetAllPackages().Data.Single(p => p.id == id).name);
        }

        [Fact]
        public void CreatePermission_AnswersTheNames_ThatGetAllPermissionsLists()
        {
            string[] names = { Unique("perm"), Unique("perm") };

            var created = repo.CreatePermission(Permissions(names));

            Assert.Equal(names, created.Data);
            var all = repo.GetAllPermissions();
            Assert.False(all.Error, all.Message);
            // Filtering to the posted names keeps permissions made by other tests out, while Equal
            // still checks their order.
            Assert.Equal(names, all.Data.Select(p => p.name).Where(names.Contains));
        }
    }
}
