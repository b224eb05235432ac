/*
 * Runs the repos against ids, names and codes that no record has, and checks how each failure is
 * reported: the Error flag, and a message built from an SR format string with the missing value.
 * GetUser also answers data whose id is -1. The tests further check that a refused redeem records
 * no usage, that a failure outside a not-found branch starts with the unexpected-error text, and
 * that mergePrepare throws instead of returning an error result.
 */
using System;
using Fennorio.Ua.Repo.Models;
using Fennorio.Ua.Resources;
using Xunit;

namespace Fennorio.Ua.Repo.Tests
{
    public class ErrorPathTests : UaTestBase
    {
        /// <summary>
        /// int.MaxValue serves as an id that no created record is expected to reach.
        /// </summary>
        private const int UnknownId = int.MaxValue;

        [Fact]
        public void AnUnknownUser_IsReportedAsNotFound()
        {
            var repo = new UaRepo();

            var user = repo.GetUser(UnknownId);
            Assert.True(user.Error);
            Assert.Equal(string.Format(SR.UserNotFound_P1, UnknownId), user.Message);
            Assert.Equal(-1, user.Data.id);

            var permissions = repo.GetUserPermissions(UnknownId);
            Assert.True(permissions.Error);
            Assert.Equal(string.Format(SR.UserNotFound_P1, UnknownId), permissions.Message);

            var token = repo.GetTokenByUserName(Unique("nobody"));
            Assert.True(token.Error);
        }

        [Fact]
        public void AnUnknownPackageOrCode_IsReportedAsKeyCodeNotFound()
        {
            string code = Unique("NOCODE");

            // A missing package and a missing code share the key-code message, formatted with the
            // id or the code.
            Assert.Equal(string.Format(SR.KeyCodeNotFound_P1, UnknownId), new UaRepo().GetPackagePermissions(UnknownId).Message);
            Assert.Equal(string.Format(SR.KeyCodeNotFound_P1, code), new UaSiteLicenseRepo().Get(code).Message);
            Assert.Equal(string.Format(SR.KeyCodeNotFound_P1, code), new UaSiteLicenseCodeRepo().GetSiteLicenseCodeUsage(code).Message);
            Assert.True(new UaSiteLicenseRepo().Redeem(NewUser(), code).Error);
        }

        [Fact]
        public void Redeem_WithoutAPackageId_IsRefusedForALicenseOfSomePackages()
        {
            var (id, code) = NewLicenseCode(allPackages: false);

            var redeemed = new UaSiteLicenseRepo().Redeem(NewUser(), code);

            Assert.True(redeemed.Error);
            Assert.Equal(string.Format(SR.MissingPackageIdForAllPackagesSiteLicense_Id, id), redeemed.Message);
            // An empty usage list on the code shows that the refused redeem recorded nothing.
            Assert.Empty(new UaSiteLicenseCodeRepo().GetSiteLicenseCodeUsage(code).Data[0].usage);
        }

        [Fact]
        public void AFailureOutsideANotFoundBranch_IsAnUnexpectedError()
        {
            var updated = new UaPackageRepo().UpdatePackage(UnknownId, new UaPackage { name = "none" });

            Assert.True(updated.Error);
            // Formatting with an empty string gives just the message prefix, so the check holds
            // whatever detail is appended.
            Assert.StartsWith(string.Format(SR.UnexpectedErrorWith_P1, string.Empty), updated.Message);
        }

        [Fact]
        public void MergePrepare_OfAnUnknownUser_Throws()
        {
            var merge = new Uamerge { source_user = UnknownId, dest_user = NewUser() };

            var thrown = Assert.Throws<Exception>(() => new UaRepo().mergePrepare(merge));

            Assert.Equal("Merge Prepare failed", thrown.Message);
        }
    }
}
