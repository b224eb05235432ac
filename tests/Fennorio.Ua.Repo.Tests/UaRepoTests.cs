/*
 * Tests UaRepo's user operations end to end. Each test creates its own user or package through the
 * base-class helpers, acts through the repo, then reads the result back with GetUser,
 * GetUserPermissions or GetPackagePermissions. The tests cover create and update, suspend and
 * reinstate, search by name, grants and revokes, a purchase and its return, token lookup and a
 * two-step merge. Unique name prefixes keep users made by other tests out of searches.
 */
using System.Linq;
using Fennorio.Ua.Repo.Entities;
using Fennorio.Ua.Repo.Models;
using Xunit;

namespace Fennorio.Ua.Repo.Tests
{
    public class UaRepoTests : UaTestBase
    {
        private readonly UaRepo repo = new UaRepo();

        [Fact]
        public void GenerateUser_GivesTheIdThatGetUserReadsBack()
        {
            string first = Unique("Ada"), last = Unique("Byron");

            int id = NewUser(first, last);

            var user = repo.GetUser(id);
            Assert.False(user.Error, user.Message);
            Assert.Equal((id, first, last), (user.Data.id, user.Data.first_name, user.Data.last_name));
        }

        [Fact]
        public void GetUser_ReadsItsPermissionsAndAddresses()
        {
            // GenerateUser is called directly because NewUser sends no permissions or addresses.
            var generated = repo.GenerateUser(new UaUser
            {
                first_name = "Kim",
                permissions = Permissions("reader", "writer"),
                street_address_billing = new UaAddress { city = "Turku", country_code = "FI" }
            });

            var user = repo.GetUser(generated.Data);

            Assert.Equal(new[] { "reader", "writer" }, user.Data.permissions.Select(p => p.name));
            Assert.Equal(("Turku", "FI"), (user.Data.street_address_billing.city, user.Data.street_address_billing.country_code));
            // Only the billing address was sent, so the shipping address comes back null.
            Assert.Null(user.Data.street_address_shipping);
        }

        [Fact]
        public void UpdateUser_KeepsTheFieldsSent()
        {
            int id = NewUser("Ann", "Old");

            // Only id, last_name and email are sent. The test expects the first name from creation
            // to remain, so fields that are not sent must be left unchanged.
            var updated = repo.UpdateUser(new UaUser { id = id, last_name = "New", email = "ann@example.org" });

            Assert.Equal(id, updated.Data);
            var user = repo.GetUser(id).Data;
            Assert.Equal(("Ann", "New", "ann@example.org"), (user.first_name, user.last_name, user.email));
        }

        [Fact]
        public void SuspendUser_SuspendsTheUserTheBodyNames()
        {
            int id = NewUser();

            // The user to suspend is named by the id inside the body, not by a separate argument.
            var suspended = repo.SuspendUser(new UaUser { id = id, suspension_reason = "unpaid" });

            Assert.Equal(id, suspended.Data);
            var user = repo.GetUser(id).Data;
            Assert.True(user.suspended);
            Assert.Equal("unpaid", user.suspension_reason);
        }

        [Fact]
        public void ReinstateUser_LiftsTheSuspension()
        {
            int id = NewUser();
            repo.SuspendUser(new UaUser { id = id, suspension_reason = "unpaid" });

            var reinstated = repo.ReinstateUser(new UaUser { id = id });

            Assert.Equal(id, reinstated.Data);
            Assert.False(repo.GetUser(id).Data.suspended);
        }

        [Fact]
        public void SearchUserByName_FindsTheUsersWithBothNames()
        {
            string first = Unique("Eva"), last = Unique("Ek");
            int one = NewUser(first, last), two = NewUser(first, last);
            // A third user with the same first name but a different last name must not be found.
            NewUser(first, Unique("Other"));

            var found = repo.SearchUserByName(first, last);

            Assert.False(found.Error, found.Message);
            // Sorting the found ids and expecting one then two relies on the second user getting
            // the larger id.
            Assert.Equal(new[] { one, two }, found.Data.Select(u => u.id).OrderBy(i => i));
        }

        [Fact]
        public void CreateUserPermission_GrantsEachPermission_ThatGetUserPermissionsLists()
        {
            int id = NewUser();

            var created = repo.CreateUserPermission(id, Permissions("reader", "writer"));

            Assert.Equal(id, created.Data);
            var listed = repo.GetUserPermissions(id);
            Assert.False(listed.Error, listed.Message);
            Assert.Equal(new[] { "reader", "writer" }, listed.Data.Select(p => p.name));
            // Two distinct ids show that each name became its own grant.
            Assert.Equal(2, listed.Data.Select(p => p.id).Distinct().Count());
        }

        [Fact]
        public void RevokeGrantForPackage_RemovesOnlyThatGrant()
        {
            int id = NewUser();
            repo.CreateUserPermission(id, Permissions("reader", "writer"));
            // First() is the reader grant because the listing keeps the order the permissions were
            // sent in, as the earlier test asserts.
            IUaPermission reader = repo.GetUserPermissions(id).Data.First();

            // RevokeGrantForPackage takes the user id as a string and the grant id as an int, and
            // answers the grant id.
            var revoked = repo.RevokeGrantForPackage(id.ToString(), reader.id);

            Assert.Equal(reader.id, revoked.Data);
            Assert.Equal(new[] { "writer" }, repo.GetUserPermissions(id).Data.Select(p => p.name));
        }

        [Fact]
        public void PurchaseProduct_ThenReturnProduct_AnswersThatPurchase()
        {
            int id = NewUser();

            // The package id is given as a string, and no package with that id is created first.
            var purchase = repo.PurchaseProduct(id, new UaPurchase { package_id = "7", authorization_type = "card", authorization = "ok" });
            Assert.False(purchase.Error, purchase.Message);

            // ReturnProduct takes the user id as text and the identifier from the purchase result,
            // and answers that same identifier.
            var returned = repo.ReturnProduct(id.ToString(), purchase.Data);
            Assert.False(returned.Error, returned.Message);
            Assert.Equal(purchase.Data, returned.Data);
        }

        [Fact]
        public void GetPackagePermissions_ListsThosePostedByCreatePackagePermission()
        {
            int packageId = NewPackage(Unique("pkg"));

            var created = new UaPackageRepo().CreatePackagePermission(packageId, Permissions("view", "edit"));

            Assert.Equal(packageId, created.Data);
            var listed = repo.GetPackagePermissions(packageId);
            Assert.False(listed.Error, listed.Message);
            Assert.Equal(new[] { "view", "edit" }, listed.Data.Select(p => p.name));
        }

        [Fact]
        public void GetTokenByUserName_GivesATokenForAKnownUser()
        {
            string username = Unique("user");
            repo.GenerateUser(new UaUser { username = username });

            var token = repo.GetTokenByUserName(username);

            Assert.False(token.Error, token.Message);
            Assert.False(string.IsNullOrEmpty(token.Data));
        }

        [Fact]
        public void MergePrepare_ThenMergeCommit_MovesTheGrantsAndRemovesTheSource()
        {
            int source = NewUser(), dest = NewUser();
            repo.CreateUserPermission(source, Permissions("reader"));
            repo.CreateUserPermission(dest, Permissions("writer"));

            var prepared = repo.mergePrepare(new Uamerge { source_user = source, dest_user = dest });
            // mergePrepare answers the merge id as text, which must be parsed to int for
            // mergeCommit. Commit must follow prepare.
            var committed = repo.mergeCommit(int.Parse(prepared.Data));

            Assert.False(string.IsNullOrEmpty(committed.Data));
            Assert.True(repo.GetUser(source).Error);
            // After the merge the source user no longer exists and the destination holds both
            // grants. The names are sorted so their order does not matter.
            Assert.Equal(new[] { "reader", "writer" }, repo.GetUserPermissions(dest).Data.Select(p => p.name).OrderBy(n => n));
        }
    }
}
