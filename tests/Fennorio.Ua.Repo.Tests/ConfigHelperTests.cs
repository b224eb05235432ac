/*
 * Checks that ConfigHelper's UA API settings report their dotted key names and values: ToDisplay
 * pairs each key with its setting or default, and the user-search setting is read under a key of
 * its own.
 */
using System.Collections.Generic;
using Fennorio.Ua.Repo.Lib;
using Xunit;

namespace Fennorio.Ua.Repo.Tests
{
    public class ConfigHelperTests
    {
        [Fact]
        public void ToDisplay_ShowsEachKeyWithItsSettingOrDefault()
        {
            Assert.Equal(new KeyValuePair<string, string>("Ua.Api.Scheme", "http://"), ConfigHelper.Ua.Api.Scheme.ToDisplay());
            Assert.Equal(new KeyValuePair<string, string>("Ua.Api.Rest.Path.Package.Create", "api/v3/packages"), ConfigHelper.Ua.Api.RestPathPackageCreate.ToDisplay());
            Assert.Equal(new KeyValuePair<string, string>("Ua.Api.Rest.Path.Users.Purchases", "/api/v3/users/-1/purchases"), ConfigHelper.Ua.Api.RestPathSetUserPurchase.ToDisplay());
        }

        [Fact]
        public void SearchUser_ReadsItsOwnKey_NotTheUsersPath()
        {
            // Comparing only the keys shows the two settings are separate entries, whatever values
            // they hold.
            Assert.NotEqual(ConfigHelper.Ua.Api.RestPathUsers.ToDisplay().Key, ConfigHelper.Ua.Api.SearchUser.ToDisplay().Key);
            Assert.Equal("/api/v3/users/search", ConfigHelper.Ua.Api.SearchUser.Value);
        }
    }
}
