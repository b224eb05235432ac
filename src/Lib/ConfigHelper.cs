/*
 * Supplies configuration values, mostly REST path templates and header parts, as nested static
 * classes under ConfigHelper.Ua.Api. Each nested class pairs an AppSettings key with a built-in
 * default. Its Value goes through GetSetting, which falls back to that default when the key is
 * absent. Paths that need ids take them through a Value method that fills {0} and {1} with
 * String.Format. ToDisplay returns the key with the resolved value, filling any placeholders with
 * fixed arguments. Nothing is cached: every Value or ToDisplay call reads and converts the setting
 * again.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Globalization;
using System.Linq;

namespace Fennorio.Ua.Repo.Lib
{
    public class ConfigHelper
    {
        /// <summary>
        /// Lookup for a required setting. A missing key throws an exception naming the key. A
        /// present value is converted to T with the invariant culture, so "1.5" reads as 1.5
        /// whatever the machine's locale. A conversion failure is replaced by a new Exception
        /// naming the key and T. The original exception is not attached as its inner exception.
        /// </summary>
        private static T GetSetting<T>(string name)
        {
            var input = ConfigurationManager.AppSettings[name];

            if (input == null)
            {
                throw new Exception(string.Format("Could not find setting '{0}',", name));
            }

            try
            {
                // Convert.ChangeType goes through IConvertible, so T must be a type reachable from
                // string, such as int, bool, double or string; any other T fails and is reported
                // by the catch below.
                return (T)Convert.ChangeType(input, typeof(T), CultureInfo.InvariantCulture);
            }
            catch
            {
                throw new Exception(string.Format("Invalid value for setting '{0}' is not a valid {1}", name, typeof(T).ToString()));
            }
        }

        /// <summary>
        /// Lookup for an optional setting. It converts the same way as the required overload, but
        /// an absent key returns defaultValue instead of throwing. A present but unconvertible
        /// value still throws. Every nested class below calls this with T = string, where
        /// ChangeType returns the text unchanged, so their Value is either the configured text or
        /// the default.
        /// </summary>
        private static T GetSetting<T>(string name, T defaultValue)
        {
            var input = ConfigurationManager.AppSettings[name];

            // Only a missing key counts as absent, since AppSettings returns null for it; a key
            // configured with an empty value comes back as that empty text and does not take the
            // default.
            if (input == null)
            {
                return defaultValue;
            }

            try
            {
                return (T)Convert.ChangeType(input, typeof(T), CultureInfo.InvariantCulture);
            }
            catch
            {
                throw new Exception(string.Format("Invalid value for setting '{0}' is not a valid {1}", name, typeof(T).ToString()));
            }
        }

        /// <summary>
        /// Splits a comma-separated list and keeps, in order, only the pieces Int32.TryParse
        /// accepts. For example, "4, 7,x,,9" gives [4, 7, 9]: the default integer style allows
        /// surrounding spaces, while "x" and the empty piece are dropped. Duplicates are kept. A
        /// null source throws on Split.
        /// </summary>
        private static int[] ToIntArray(string source)
        {
            var ids = source.Split(",".ToArray());
            if (ids.Count() > 0)
            {
                List<int> parsed = new List<int>();
                foreach (var id in ids)
                {
                    int val;
                    if (Int32.TryParse(id, out val))
                        parsed.Add(val);
                }
                return parsed.ToArray();
            }
            return new int[0];
        }

        /// <summary>
        /// Holds only nested classes, so every setting is reached as
        /// ConfigHelper.Ua.Api.&lt;Name&gt;.Value or .Value(...), with ToDisplay alongside.
        /// </summary>
        public class Ua
        {
            public class Api
            {
                /// <summary>
                /// Every class below has the same shape: Key is the AppSettings key, DefaultValue
                /// applies when that key is absent, and ToDisplay pairs Key with the value
                /// currently resolved.
                /// </summary>
                public class ContentTypeLabel
                {
                    /// <summary>
                    /// To change the built-in fallback, edit DefaultValue here; to override it for
                    /// one deployment, add an appSettings entry with this exact Key, since lookup
                    /// matches the whole dotted string.
                    /// </summary>
                    const string Key = "Ua.Api.Rest.Content.Type.Label";
                    const string DefaultValue = "Content-Type";

                    public static KeyValuePair<string, string> ToDisplay()
                    {
                        return new KeyValuePair<string, string>(Key, Value);
                    }
                    /// <summary>
                    /// Each read of Value calls GetSetting again and stores nothing, so two reads
                    /// in one request both go back to the configuration.
                    /// </summary>
                    public static string Value { get { return GetSetting(Key, DefaultValue); } private set { } }
                }

                public class ContentTypeValue
                {
                    const string Key = "Ua.Api.Rest.Content.Type.Value";
                    const string DefaultValue = "application/json";

                    public static KeyValuePair<string, string> ToDisplay()
                    {
                        return new KeyValuePair<string, string>(Key, Value);
                    }
                    public static string Value { get { return GetSetting(Key, DefaultValue); } private set { } }
                }

                public class AuthorizationLabel
                {
                    const string Key = "Ua.Api.Rest.Authorization.Label";
                    const string DefaultValue = "Authorization";

                    public static KeyValuePair<string, string> ToDisplay()
                    {
                        return new KeyValuePair<string, string>(Key, Value);
                    }
                    public static string Value { get { return GetSetting(Key, DefaultValue); } private set { } }
                }

                public class AuthorizationValue
                {
                    const string Key = "Ua.Api.Rest.Authorization.Value";
                    const string DefaultValue = "Token token=YOUR_API_TOKEN";

                    public static KeyValuePair<string, string> ToDisplay()
                    {
                        return new KeyValuePair<string, string>(Key, Value);
                    }
                    public static string Value { get { return GetSetting(Key, DefaultValue); } private set { } }
                }

                /// <summary>
                /// The delimiter is a string, not a char, so a configured value may be longer than
                /// one character; nothing here checks its length.
                /// </summary>
                public class DelimiterCharacter
                {
                    const string Key = "Ua.Api.Delimiter.Character";
                    const string DefaultValue = "/";

                    public static KeyValuePair<string, string> ToDisplay()
                    {
                        return new KeyValuePair<string, string>(Key, Value);
                    }
                    public static string Value { get { return GetSetting(Key, DefaultValue); } private set { } }
                }

                public class Scheme
                {
                    const string Key = "Ua.Api.Scheme";
                    /// <summary>
                    /// The default already ends in "://", so this value is a full prefix to put
                    /// before a host name rather than a bare scheme name.
                    /// </summary>
                    const string DefaultValue = "https://";

                    public static KeyValuePair<string, string> ToDisplay()
                    {
                        return new KeyValuePair<string, string>(Key, Value);
                    }
                    public static string Value { get { return GetSetting(Key, DefaultValue); } private set { } }
                }

                public class HostName
                {
                    const string Key = "Ua.Api.Host.Name";
                    const string DefaultValue = "dev-auth.example";

                    public static KeyValuePair<string, string> ToDisplay()
                    {
                        return new KeyValuePair<string, string>(Key, Value);
                    }
                    public static string Value { get { return GetSetting(Key, DefaultValue); } private set { } }
                }

                /// <summary>
                /// Some path defaults have no leading slash (this one) and others start with one
                /// (RestPathSetUserPurchase). Each value is returned exactly as configured, so how
                /// it joins a host is left to the caller.
                /// </summary>
                public class RestPathUsers
                {
                    const string Key = "Ua.Api.Rest.Path.Users";
                    const string DefaultValue = "api/v3/users";

                    public static KeyValuePair<string, string> ToDisplay()
                    {
                        return new KeyValuePair<string, string>(Key, Value);
                    }
                    public static string Value { get { return GetSetting(Key, DefaultValue); } private set { } }
                }

                public class RestPathUserPermissions
                {
                    const string Key = "Ua.Api.Rest.Path.User.Permissions";
                    const string DefaultValue = "api/v3/users/{0}/permissions";

                    public static KeyValuePair<string, string> ToDisplay()
                    {
                        return new KeyValuePair<string, string>(Key, Value);
                    }
                    public static string Value { get { return GetSetting(Key, DefaultValue); } private set { } }
                }

                public class RestPathPermissions
                {
                    const string Key = "Ua.Api.Rest.Path.Permissions";
                    const string DefaultValue = "api/v3/permissions";

                    public static KeyValuePair<string, string> ToDisplay()
                    {
                        return new KeyValuePair<string, string>(Key, Value);
                    }
                    public static string Value { get { return GetSetting(Key, DefaultValue); } private set { } }
                }

                /// <summary>
                /// The templated classes replace the Value property with a Value method that treats
                /// the configured text as a String.Format template. With the default, Value(42)
                /// gives "/api/v3/users/42/purchases". A configured template naming a placeholder
                /// beyond the supplied arguments, such as {1} here, makes String.Format throw
                /// FormatException. A template without placeholders comes back unchanged, and the
                /// id is ignored.
                /// </summary>
                public class RestPathSetUserPurchase
                {
                    const string Key = "Ua.Api.Rest.Path.Users.Purchases";
                    const string DefaultValue = "/api/v3/users/{0}/purchases";

                    public static KeyValuePair<string, string> ToDisplay()
                    {
                        // ToDisplay formats with -1, so under the default the pair shows
                        // "/api/v3/users/-1/purchases"; a malformed configured template therefore
                        // throws here as well as in Value.
                        return new KeyValuePair<string, string>(Key, Value(-1));
                    }
                    public static string Value(int userId) { return String.Format(GetSetting(Key, DefaultValue), userId); }
                }

                public class RestPathGetSiteLicenseByCode
                {
                    const string Key = "Ua.Api.Rest.Path.Get.Site.License.By.Code";
                    const string DefaultValue = "/api/v3/site_license_codes";

                    public static KeyValuePair<string, string> ToDisplay()
                    {
                        return new KeyValuePair<string, string>(Key, Value);
                    }
                    public static string Value { get { return GetSetting(Key, DefaultValue); } private set { } }
                }

                /// <summary>
                /// Under the default, Value(7) gives "/api/v3/site_licenses/7"; the int is
                /// formatted with the current culture's default integer format.
                /// </summary>
                public class RestPathGetSiteLicenseById
                {
                    const string Key = "Ua.Api.Rest.Path.Get.Site.License.By.Id";
                    const string DefaultValue = "/api/v3/site_licenses/{0}";

                    public static KeyValuePair<string, string> ToDisplay()
                    {
                        return new KeyValuePair<string, string>(Key, Value(-1));
                    }
                    public static string Value(int id) { return String.Format(GetSetting(Key, DefaultValue), id); }
                }

                public class RestPathGenerateUsers
                {
                    const string Key = "Ua.Api.Rest.Path.Generate.Users";
                    const string DefaultValue = "api/v3/users/generate";

                    public static KeyValuePair<string, string> ToDisplay()
                    {
                        return new KeyValuePair<string, string>(Key, Value);
                    }
                    public static string Value { get { return GetSetting(Key, DefaultValue); } private set { } }
                }

                /// <summary>
                /// Same template as RestPathUpdateSiteLicense's shape but for users: Value(15)
                /// gives "api/v3/users/15" with no leading slash.
                /// </summary>
                public class RestPathUpdateUsers
                {
                    const string Key = "Ua.Api.Rest.Path.Update.Users";
                    const string DefaultValue = "api/v3/users/{0}";

                    public static KeyValuePair<string, string> ToDisplay()
                    {
                        return new KeyValuePair<string, string>(Key, Value(-1));
                    }
                    public static string Value(int userId) { return String.Format(GetSetting(Key, DefaultValue), userId); }
                }

                public class RestPathSuspendUsers
                {
                    const string Key = "Ua.Api.Rest.Path.Suspend.Users";
                    const string DefaultValue = "api/v3/users/suspend";

                    public static KeyValuePair<string, string> ToDisplay()
                    {
                        return new KeyValuePair<string, string>(Key, Value);
                    }
                    public static string Value { get { return GetSetting(Key, DefaultValue); } private set { } }
                }

                public class RestPathReinstateUsers
                {
                    const string Key = "Ua.Api.Rest.Path.Reinstate.Users";
                    const string DefaultValue = "api/v3/users/reinstate";

                    public static KeyValuePair<string, string> ToDisplay()
                    {
                        return new KeyValuePair<string, string>(Key, Value);
                    }
                    public static string Value { get { return GetSetting(Key, DefaultValue); } private set { } }
                }

                /// <summary>
                /// The code is taken as a string and inserted as given, with no URL escaping.
                /// Value("AB12") gives "api/v3/site_license_codes/AB12/enable", so a code
                /// containing '/' or '?' changes the path's structure.
                /// </summary>
                public class RestPathEnableSiteLicenseCode
                {
                    const string Key = "Ua.Api.Rest.Path.Enable.Site.License.Code";
                    const string DefaultValue = "api/v3/site_license_codes/{0}/enable";

                    public static KeyValuePair<string, string> ToDisplay()
                    {
                        // The string "-1" is passed here because Value takes a string; under the
                        // default the pair shows "api/v3/site_license_codes/-1/enable".
                        return new KeyValuePair<string, string>(Key, Value("-1"));
                    }
                    public static string Value(string siteLicenseCode) { return String.Format(GetSetting(Key, DefaultValue), siteLicenseCode); }
                }

                public class RestPathDisableSiteLicenseCode
                {
                    const string Key = "Ua.Api.Rest.Path.Disable.Site.License.Code";
                    const string DefaultValue = "api/v3/site_license_codes/{0}/disable";

                    public static KeyValuePair<string, string> ToDisplay()
                    {
                        return new KeyValuePair<string, string>(Key, Value("-1"));
                    }
                    public static string Value(string siteLicenseCode) { return String.Format(GetSetting(Key, DefaultValue), siteLicenseCode); }
                }

                public class RestPathCreateSiteLicense
                {
                    const string Key = "Ua.Api.Rest.Path.Create.Site.License";
                    const string DefaultValue = "api/v3/site_licenses";

                    public static KeyValuePair<string, string> ToDisplay()
                    {
                        return new KeyValuePair<string, string>(Key, Value);
                    }
                    public static string Value { get { return GetSetting(Key, DefaultValue); } private set { } }
                }

                /// <summary>
                /// Follows the same string-code pattern as enable and disable: Value("AB12") gives
                /// "api/v3/site_license_codes/AB12/redeem", unescaped.
                /// </summary>
                public class RestPathRedeemSiteLicense
                {
                    const string Key = "Ua.Api.Rest.Path.Redeem.Site.License";
                    const string DefaultValue = "api/v3/site_license_codes/{0}/redeem";

                    public static KeyValuePair<string, string> ToDisplay()
                    {
                        return new KeyValuePair<string, string>(Key, Value("-1"));
                    }
                    public static string Value(string siteLicenseCode) { return String.Format(GetSetting(Key, DefaultValue), siteLicenseCode); }
                }

                public class RestPathUpdateSiteLicense
                {
                    const string Key = "Ua.Api.Rest.Path.Update.Site.License";
                    const string DefaultValue = "api/v3/site_licenses/{0}";

                    public static KeyValuePair<string, string> ToDisplay()
                    {
                        return new KeyValuePair<string, string>(Key, Value(-1));
                    }
                    public static string Value(int siteLicenseId)
                    {
                        return String.Format(GetSetting(Key, DefaultValue), siteLicenseId);
                    }
                }

                /// <summary>
                /// Value(3) gives "/api/v3/site_licenses/3/site_license_codes"; the id fills {0},
                /// and any other placeholder in a configured template makes String.Format throw.
                /// </summary>
                public class RestPathCreateSiteLicenseCode
                {
                    const string Key = "Ua.Api.Rest.Path.Create.Site.License.Code";
                    const string DefaultValue = "/api/v3/site_licenses/{0}/site_license_codes";

                    public static KeyValuePair<string, string> ToDisplay()
                    {
                        return new KeyValuePair<string, string>(Key, Value(-1));
                    }
                    public static string Value(int siteLicenseId)
                    {
                        return String.Format(GetSetting(Key, DefaultValue), siteLicenseId);
                    }
                }

                public class RestPathCreateSiteLicensePackage
                {
                    const string Key = "Ua.Api.Rest.Path.Create.Site.License.Package";
                    const string DefaultValue = "/api/v3/site_licenses/{0}/packages";

                    public static KeyValuePair<string, string> ToDisplay()
                    {
                        return new KeyValuePair<string, string>(Key, Value(-1));
                    }
                    public static string Value(int siteLicenseId)
                    {
                        return String.Format(GetSetting(Key, DefaultValue), siteLicenseId);
                    }
                }

                /// <summary>
                /// This is a two-argument template: {0} takes the site license id and {1} the
                /// package id, so Value(5, 9) gives "/api/v3/site_licenses/5/packages/9". Passing
                /// the ids in the other order yields a different path without any error.
                /// </summary>
                public class RestPathDeleteSiteLicensePackage
                {
                    const string Key = "Ua.Api.Rest.Path.Delete.Site.License.Package";
                    const string DefaultValue = "/api/v3/site_licenses/{0}/packages/{1}";

                    public static KeyValuePair<string, string> ToDisplay()
                    {
                        // Both arguments are -1, so under the default the pair shows
                        // "/api/v3/site_licenses/-1/packages/-1".
                        return new KeyValuePair<string, string>(Key, Value(-1, -1));
                    }
                    public static string Value(int siteLicenseId, int packageId)
                    {
                        return String.Format(GetSetting(Key, DefaultValue), siteLicenseId, packageId);
                    }
                }

                public class SearchUser
                {
                    const string Key = "Ua.Api.Rest.Path.Search.Users";
                    const string DefaultValue = "/api/v3/users/search";

                    public static KeyValuePair<string, string> ToDisplay()
                    {
                        return new KeyValuePair<string, string>(Key, Value);
                    }
                    public static string Value { get { return GetSetting(Key, DefaultValue); } private set { } }
                }

                public class RestPathActivateSiteLicense
                {
                    const string Key = "Ua.Api.Rest.Path.Activate.Site.License";
                    const string DefaultValue = "/api/v3/site_licenses/{0}/activate";

                    public static KeyValuePair<string, string> ToDisplay()
                    {
                        return new KeyValuePair<string, string>(Key, Value(-1));
                    }
                    public static string Value(int siteLicenseId) { return String.Format(GetSetting(Key, DefaultValue), siteLicenseId); }
                }

                public class RestPathDeactivateSiteLicense
                {
                    const string Key = "Ua.Api.Rest.Path.Deactivate.Site.License";
                    const string DefaultValue = "/api/v3/site_licenses/{0}/deactivate";

                    public static KeyValuePair<string, string> ToDisplay()
                    {
                        return new KeyValuePair<string, string>(Key, Value(-1));
                    }
                    public static string Value(int siteLicenseId) { return String.Format(GetSetting(Key, DefaultValue), siteLicenseId); }
                }

                /// <summary>
                /// Both ids are strings and are inserted unescaped: Value("12", "34") gives
                /// "/api/v3/users/12/purchases/34". A configured template must not name a
                /// placeholder above {1}.
                /// </summary>
                public class RestPathReturnProduct
                {
                    const string Key = "Ua.Api.Rest.Path.Return.Product";
                    const string DefaultValue = "/api/v3/users/{0}/purchases/{1}/return";

                    public static KeyValuePair<string, string> ToDisplay()
                    {
                        return new KeyValuePair<string, string>(Key, Value(string.Empty, string.Empty));
                    }
                    public static string Value(string userId, string purchase_id) { return String.Format(GetSetting(Key, DefaultValue), userId, purchase_id); }
                }

                /// <summary>
                /// Takes a string user id but an int grant id; Value("12", 3) gives
                /// "/api/v3/users/12/grants/3/revoke".
                /// </summary>
                public class RestPathRevokeGrantForPackage
                {
                    const string Key = "Ua.Api.Rest.Path.Revoke.Package.Grant";
                    const string DefaultValue = "/api/v3/users/{0}/grants/{1}/revoke";

                    public static KeyValuePair<string, string> ToDisplay()
                    {
                        return new KeyValuePair<string, string>(Key, Value(string.Empty, -1));
                    }
                    public static string Value(string userId, int grantId) { return String.Format(GetSetting(Key, DefaultValue), userId, grantId); }
                }

                public class RestPathPackagePermissions
                {
                    const string Key = "Ua.Api.Rest.Path.Package.Permissions";
                    const string DefaultValue = "api/v3/packages/{0}/permissions";

                    public static KeyValuePair<string, string> ToDisplay()
                    {
                        return new KeyValuePair<string, string>(Key, Value);
                    }
                    public static string Value { get { return GetSetting(Key, DefaultValue); } private set { } }
                }

                public class RestPathPackageCreate
                {
                    const string Key = "Ua.Api.Rest.Path.Package.Create";
                    const string DefaultValue = "api/v3/packages";

                    public static KeyValuePair<string, string> ToDisplay()
                    {
                        return new KeyValuePair<string, string>(Key, Value);
                    }
                    public static string Value { get { return GetSetting(Key, DefaultValue); } private set { } }
                }

                /// <summary>
                /// Value(8) gives "api/v3/packages/8"; ToDisplay formats with -1 and shows
                /// "api/v3/packages/-1".
                /// </summary>
                public class RestPathPackageUpdate
                {
                    const string Key = "Ua.Api.Rest.Path.Package.Update";
                    const string DefaultValue = "api/v3/packages/{0}";

                    public static KeyValuePair<string, string> ToDisplay()
                    {
                        return new KeyValuePair<string, string>(Key, Value(-1));
                    }
                    public static string Value(int packageId) { return String.Format(GetSetting(Key, DefaultValue), packageId); }
                }

                public class MergePrepare
                {
                    const string Key = "Ua.Api.Rest.Path.MergePrepare";
                    const string DefaultValue = "api/v3/merge/prepare";

                    public static KeyValuePair<string, string> ToDisplay()
                    {
                        return new KeyValuePair<string, string>(Key, Value);
                    }
                    public static string Value { get { return GetSetting(Key, DefaultValue); } private set { } }
                }

                /// <summary>
                /// Value(8) gives "api/v3/merge/run/8" under the default; the id fills {0} as an
                /// int.
                /// </summary>
                public class MergeCommit
                {
                    const string Key = "Ua.Api.Rest.Path.MergeCommit";
                    const string DefaultValue = "api/v3/merge/run/{0}";

                    public static KeyValuePair<string, string> ToDisplay()
                    {
                        return new KeyValuePair<string, string>(Key, Value(-1));
                    }
                    public static string Value(int merge_id) { return String.Format(GetSetting(Key, DefaultValue), merge_id); }
                }

				/// <summary>
				/// The username text itself fills {0}, unescaped, so Value("user1") gives
				/// "api/v3/users/user1/reset_password"; a username containing '/' or '?' alters the
				/// path.
				/// </summary>
				public class RestPathPasswordResetToken
				{
					const string Key = "Ua.Api.Rest.Path.Password.Reset.Token";
					const string DefaultValue = "api/v3/users/{0}/reset_password";

					public static KeyValuePair<string, string> ToDisplay()
					{
						return new KeyValuePair<string, string>(Key, Value(""));
					}

					public static string Value(string username)
					{
						return String.Format(GetSetting(Key, DefaultValue), username);
					}
				}
            }
        }
    }
}
