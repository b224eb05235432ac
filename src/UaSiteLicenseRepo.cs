/*
 * Wraps the UA REST API for site licenses: lookup by code, redemption, creation, update,
 * activation and deactivation. A lookup by code is a two-step chain. GetSiteLicenseId posts the
 * code to a search endpoint to learn the license id and the code's active flag. GetSiteLicense
 * then fetches the license by that id, and Get copies the flag onto it. The public Redeem builds
 * on Get to validate the code and the package id, then sends a PATCH through the private Redeem
 * overload. Each call uses a new HttpHelper, and exceptions become error Results holding a
 * localized message.
 */
using System.Collections.Generic;
using Fennorio.Ua.Repo.Entities;
using Fennorio.Ua.Repo.Lib;
using Fennorio.Ua.Repo.Models;
using Fennorio.Ua.Resources;
using Newtonsoft.Json;
using System;

namespace Fennorio.Ua.Repo
{
    /// <summary>
    /// Provides UA site license services.
    /// </summary>
    public class UaSiteLicenseRepo : IUaSiteLicenseRepo
    {
       /// <summary>
       /// Gets a UA site license for a site license code.
       /// </summary>
       /// <param name="siteLicenseCode">Site license code.</param>
       /// <returns>Returns the specified site license.</returns>
        public IResult<IUaSiteLicense> Get(string siteLicenseCode)
        {
            try
            {
                // Step one resolves the code to its code record. Because the Result types differ,
                // a failure here is repackaged, keeping only the message.
                IResult<UaSiteLicenseCode> siteLicenseIdResult = GetSiteLicenseId(siteLicenseCode);
                if (siteLicenseIdResult.Error)
                {
                    return new Result<IUaSiteLicense>
                    {
                        Error = true,
                        Message = siteLicenseIdResult.Message
                    };
                }

                // Step two fetches the full license using the id from the code record. Its error
                // Result already has the needed type, so it is returned unchanged.
                IResult<IUaSiteLicense> uaLicense = GetSiteLicense(siteLicenseIdResult.Data.site_license_id);
                if (uaLicense.Error)
                {
                    return uaLicense;
                }

                // The license comes from the id lookup, but whether this particular code is active
                // comes from the code record, so the flag is copied across. If Data were null,
                // this line would throw, and the catch below would report it.
                uaLicense.Data.codeActive = siteLicenseIdResult.Data.active;

                return uaLicense;
            }
            catch (Exception ex)
            {
                return new Result<IUaSiteLicense>
                {
                    Error = true,
                    Message = string.Format(SR.UnexpectedErrorWith_P1, ex.Message),
                };
            }
        }

        /// <summary>
        /// Redeems a UA site license for a specified site license code.
        /// </summary>
        /// <param name="uaUserId">User Id.</param>
        /// <param name="siteLicenseCode">Site license code.</param>
        /// <param name="packageId">When adding a package to an existing user, and that package has already been consumed, include the packageId in this request. Otherwise a -1, or argument default value, can be supplied.</param>
        /// <returns>Returns true if operation success.</returns>
        public IResult<bool> Redeem(int uaUserId, string siteLicenseCode, int packageId = -1)
        {
            try
            {
                // Get performs both lookups, so an unknown code fails here before any redemption
                // request is sent.
                IResult<IUaSiteLicense> uaLicenseResult = Get(siteLicenseCode);
                if (uaLicenseResult.Error)
                {
                    return new Result<bool>
                    {
                        Error = true,
                        Message = uaLicenseResult.Message
                    };
                }
                if (uaLicenseResult.Data == null)
                {
                    return new Result<bool>
                    {
                        Error = true,
                        Message = string.Format(SR.KeyCodeNotFound_P1, siteLicenseCode)
                    };
                }
                // A license that does not cover all packages needs an explicit package id. -1 is
                // the default meaning no id was given, so this case returns an error without
                // calling the server.
                if (!uaLicenseResult.Data.all_packages && packageId == -1)
                {
                    return new Result<bool>
                    {
                        Error = true,
                        Message = string.Format(SR.MissingPackageIdForAllPackagesSiteLicense_Id, uaLicenseResult.Data.id)
                    };
                }
                // Only a positive id is sent. Any other value that passed the check above sends an
                // empty list. For example, packageId 7 sends [7], while -1 on an all-packages
                // license sends [].
                if (packageId > 0)
                {
                    // Passing an int[] selects the private overload, so this is not a recursive
                    // call to this public method.
                    return Redeem(uaUserId, siteLicenseCode, new int[] { packageId });
                }

                return Redeem(uaUserId, siteLicenseCode, new int[] { });
            }
            catch (Exception ex)
            {
                return new Result<bool>
                {
                    Error = true,
                    Message = string.Format(SR.UnexpectedErrorWith_P1, ex.Message),
                };
            }
        }

        /// <summary>
        /// Creates a new UA site license.
        /// </summary>
        /// <param name="siteLicense">Specified site license.</param>
        /// <returns>Returns an integer value which is the site license id.</returns>
        public IResult<int> Create(IUaSiteLicenseForCreateUpdate siteLicense)
        {
            string apiCall = ConfigHelper.Ua.Api.RestPathCreateSiteLicense.Value
                + ConfigHelper.Ua.Api.DelimiterCharacter.Value;
            try
            {
                // The caller's license is mapped to the concrete entity, and its null fields are
                // left out of the JSON by NullValueHandling.Ignore.
                UaSiteLicenseForCreateUpdate repoSiteLicense = Mapper.ToUaSiteLicenseCreate(siteLicense);

                string postParams = JsonConvert.SerializeObject(repoSiteLicense,
                  Formatting.Indented,
                  new JsonSerializerSettings { NullValueHandling = NullValueHandling.Ignore }
                );

                SiteLicenseResult result = new HttpHelper().DoPost<SiteLicenseResult>(apiCall, postParams);
                // Only the site license id from the response data is returned.
                return new Result<int>
                {
                    Data = result.data.site_license_id
                };
            }
            catch (Exception ex)
            {
                return new Result<int>
                {
                    Error = true,
                    Message = string.Format(SR.UnexpectedErrorWith_P1, ex.Message),
                };
            }
        }

        /// <summary>
        /// Updates a UA site license.
        /// </summary>
        /// <param name="siteLicense">Specified site license.</param>
        /// <returns>Returns an integer value which is the site license id.</returns>
        public IResult<int> Update(IUaSiteLicenseForCreateUpdate siteLicense)
        {
            // The target id comes from the license object itself. Because siteLicense is
            // dereferenced before the try, a null argument throws to the caller instead of
            // yielding an error Result.
            string apiCall = ConfigHelper.Ua.Api.RestPathUpdateSiteLicense.Value(siteLicense.id)
                + ConfigHelper.Ua.Api.DelimiterCharacter.Value;
            try
            {
                UaSiteLicenseForCreateUpdate repoSiteLicense = Mapper.ToUaSiteLicenseCreate(siteLicense);

                string postParams = JsonConvert.SerializeObject(repoSiteLicense,
                  Formatting.Indented,
                  new JsonSerializerSettings { NullValueHandling = NullValueHandling.Ignore }
                );

                // Update sends the same mapped shape as Create, but with PATCH to the id-specific
                // path. Fields left null are not sent at all.
                SiteLicenseResult result = new HttpHelper().DoPatch<SiteLicenseResult>(apiCall, postParams);
                return new Result<int>
                {
                    Data = result.data.site_license_id
                };
            }
            catch (Exception ex)
            {
                return new Result<int>
                {
                    Error = true,
                    Message = string.Format(SR.UnexpectedErrorWith_P1, ex.Message),
                };
            }
        }

        /// <summary>
        /// Activates a UA site license.
        /// </summary>
        /// <param name="siteLicenseId">Specified site license id.</param>
        /// <returns>Returns an integer value which is the site license id.</returns>
        public IResult<int> Activate(int siteLicenseId)
        {
            string apiCall = ConfigHelper.Ua.Api.RestPathActivateSiteLicense.Value(siteLicenseId) + ConfigHelper.Ua.Api.DelimiterCharacter.Value;
            try
            {
                // Activation carries no payload: the id in the path selects the license, and an
                // empty string is sent as content.
                SiteLicenseResult result = new HttpHelper().DoPatch<SiteLicenseResult>(apiCall, string.Empty);
                // A null response is reported with the not-found message, formatted with the
                // numeric id.
                if (result == null)
                {
                    return new Result<int>()
                    {
                        Error = true,
                        Message = string.Format(SR.KeyCodeNotFound_P1, siteLicenseId)
                    };
                }
                else
                {
                    return new Result<int>()
                    {
                        Error = false,
                        Data = result.data.site_license_id,
                    };
                }
            }
            catch (Exception ex)
            {
                return new Result<int>
                {
                    Error = true,
                    Message = String.Format(SR.UnexpectedErrorWith_P1, ex.Message),
                };
            }
        }

        /// <summary>
        /// Deactivates a UA site license.
        /// </summary>
        /// <param name="siteLicenseId">Specified site license id.</param>
        /// <returns>Returns an integer value which is the site license id.</returns>
        public IResult<int> Deactivate(int siteLicenseId, IUaSiteLicenseDeactivate deactivateSiteLicense)
        {
            string apiCall = ConfigHelper.Ua.Api.RestPathDeactivateSiteLicense.Value(siteLicenseId) + ConfigHelper.Ua.Api.DelimiterCharacter.Value;
            try
            {
                // Unlike Activate, deactivation sends the mapped deactivation details in the body.
                UaSiteLicenseDeactivate slDeactivate = Mapper.ToUaSiteLicenseDeactivate(deactivateSiteLicense);

                string postParams = JsonConvert.SerializeObject(slDeactivate,
                  Formatting.Indented,
                  new JsonSerializerSettings { NullValueHandling = NullValueHandling.Ignore }
                );

                SiteLicenseResult result = new HttpHelper().DoPatch<SiteLicenseResult>(apiCall, postParams);
                if (result == null)
                {
                    return new Result<int>()
                    {
                        Error = true,
                        Message = string.Format(SR.KeyCodeNotFound_P1, siteLicenseId)
                    };
                }
                else
                {
                    return new Result<int>()
                    {
                        Error = false,
                        Data = result.data.site_license_id,
                    };
                }
            }
            catch (Exception ex)
            {
                return new Result<int>
                {
                    Error = true,
                    Message = String.Format(SR.UnexpectedErrorWith_P1, ex.Message),
                };
            }
        }

        private IResult<UaSiteLicenseCode> GetSiteLicenseId(string siteLicenseCode)
        {
            string apiCall = ConfigHelper.Ua.Api.RestPathGetSiteLicenseByCode.Value
                + ConfigHelper.Ua.Api.DelimiterCharacter.Value;
            try
            {
                // The search request puts the single code into a code_in array under q. Only one
                // code is ever supplied here.
                UaSiteLicenseCodePostByCodeRequest request = new UaSiteLicenseCodePostByCodeRequest
                {
                    q = new UaSiteLicenseCodeList
                    {
                        code_in = new string[] { siteLicenseCode }
                    }
                };

                // This uses default serializer settings, so null members are written out, unlike
                // the create and update bodies.
                string postParam = JsonConvert.SerializeObject(request);

                UaSiteLicenseCodePostByCodeResponse response = new HttpHelper()
                    .DoPost<UaSiteLicenseCodePostByCodeResponse>(apiCall, postParam);

                // A null response, null data or zero matches all map to not-found. When several
                // records match, only the first is used.
                if (response == null || response.Data == null || response.Data.Length == 0)
                {
                    return new Result<UaSiteLicenseCode>
                    {
                        Error = true,
                        Message = string.Format(SR.KeyCodeNotFound_P1, siteLicenseCode)
                    };
                }
                else
                {
                    return new Result<UaSiteLicenseCode>
                    {
                        Data = response.Data[0],
                        Error = false
                    };
                }
            }
            catch (Exception ex)
            {
                return new Result<UaSiteLicenseCode>
                {
                    Error = true,
                    Message = String.Format(SR.UnexpectedErrorWith_P1, ex.Message),
                };
            }
        }

        private IResult<IUaSiteLicense> GetSiteLicense(int siteLicenseId)
        {
            // The license is fetched with GET from a path built by calling Value with the id.
            string apiCall = ConfigHelper.Ua.Api.RestPathGetSiteLicenseById.Value(siteLicenseId)
                + ConfigHelper.Ua.Api.DelimiterCharacter.Value;

            try
            {
                GetUaSiteLicenseByIdResponse siteLicenseResult =
                    new HttpHelper().DoGet<GetUaSiteLicenseByIdResponse>(apiCall);

                return new Result<IUaSiteLicense>
                {
                    Error = false,
                    Data = siteLicenseResult.data,
                };
            }
            catch (KeyNotFoundException)
            {
                // A KeyNotFoundException thrown during the fetch is reported as a not-found id
                // rather than as an unexpected error. This specific catch must stay before the
                // general one, because C# rejects a more specific catch that follows a general
                // one.
                return new Result<IUaSiteLicense>()
                {
                    Error = true,
                    Message = string.Format(SR.KeyCodeNotFound_P1, siteLicenseId)
                };
            }
            catch (Exception ex)
            {
                return new Result<IUaSiteLicense>
                {
                    Error = true,
                    Message = String.Format(SR.UnexpectedErrorWith_P1, ex.Message),
                };
            }
        }

        private IResult<bool> Redeem(int uaUserId, string siteLicenseCode, int[] packageIds)
        {
            // The code itself goes into the path, while the user id and package ids travel in the
            // body.
            string apiCall = ConfigHelper.Ua.Api.RestPathRedeemSiteLicense.Value(siteLicenseCode)
                + ConfigHelper.Ua.Api.DelimiterCharacter.Value;
            try
            {
                UaSiteLicenseRedeemRequest request = new UaSiteLicenseRedeemRequest
                {
                    user_id = uaUserId,
                    package_ids = packageIds,
                };

                // Default settings keep package_ids in the JSON even when the array is empty.
                string postBody = JsonConvert.SerializeObject(request);
                // The response is read as a plain object because only whether it is null matters.
                // A null response is reported as an unknown code.
                object result = new HttpHelper()
                    .DoPatch<object>(apiCall, postBody);
                if (result == null)
                {
                    return new Result<bool>()
                    {
                        Error = true,
                        Message = string.Format(SR.KeyCodeNotFound_P1, siteLicenseCode)
                    };
                }
                else
                {
                    // Success carries no Data, only Error set to false.
                    return new Result<bool>()
                    {
                        Error = false
                    };
                }
            }
            catch (Exception ex)
            {
                return new Result<bool>
                {
                    Error = true,
                    Message = String.Format(SR.UnexpectedErrorWith_P1, ex.Message),
                };
            }
        }
    }
}
