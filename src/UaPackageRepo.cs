/*
 * Wraps a remote UA REST API for packages and permissions. Each public method builds its endpoint
 * by appending the configured delimiter to a configured path. Where a body is needed, it maps the
 * caller's interface object to a concrete entity with Mapper and serializes it to indented JSON
 * without null properties. It then sends the request through a new HttpHelper and unwraps the
 * typed response's data member into a Result. The class holds no state of its own. Any exception
 * from mapping, serialization, the request or reading the response becomes an error Result
 * carrying the exception message, so callers test Error instead of catching.
 */
using Fennorio.Ua.Repo.Entities;
using Fennorio.Ua.Repo.Lib;
using Fennorio.Ua.Repo.Models;
using static Fennorio.Ua.Repo.Models.UaPermission;
using Fennorio.Ua.Resources;
using Newtonsoft.Json;
using System.Collections.Generic;
using System;

namespace Fennorio.Ua.Repo
{
    /// <summary>
    /// Provides UA package services.
    /// </summary>
    public class UaPackageRepo : IUaPackageRepo
    {
        /// <summary>
        /// Creates a new UA package.
        /// </summary>
        /// <param name="uaPackage">Contains data for UA Package to create</param>
        /// <returns>Returns a new package ID</returns>
        public IResult<int> CreatePackage(IUaPackage uaPackage)
        {
            // The endpoint is the configured path followed by the delimiter. It is computed before
            // the try, so a failure while reading configuration propagates to the caller instead
            // of becoming an error Result.
            string apiCall = ConfigHelper.Ua.Api.RestPathPackageCreate.Value
                + ConfigHelper.Ua.Api.DelimiterCharacter.Value;
            try
            {
                UaPackage createdUaPackage = Mapper.ToUaPackage(uaPackage);
                // NullValueHandling.Ignore drops unset properties from the body, so only fields
                // the mapped package holds are sent. Indented changes only whitespace.
                string postBody = JsonConvert.SerializeObject(createdUaPackage,
                    Formatting.Indented,
                    new JsonSerializerSettings { NullValueHandling = NullValueHandling.Ignore }
                );
                // If the deserialized response or its data member is null, reading package_id
                // throws a NullReferenceException, and the catch below reports it as an error.
                UaPackageCreateUpdateResult uaPackageCreateUpdate =
                    new HttpHelper().DoPost<UaPackageCreateUpdateResult>(apiCall, postBody);
                // The returned id is read from the server's response, not taken from the input
                // package.
                return new Result<int>
                {
                    Error = false,
                    Data = uaPackageCreateUpdate.data.package_id,
                };
            }
            catch (Exception ex)
            {
                // Data is left unset on failure, so callers must check Error before using Data.
                return new Result<int>
                {
                    Error = true,
                    Message = String.Format(SR.UnexpectedErrorWith_P1, ex.Message),
                };
            }
        }

        /// <summary>
        /// Updates a UA package.
        /// </summary>
        /// <param name="packageId">PackageId for the package to update</param>
        /// <param name="uaPackage">UA package to update to</param>
        /// <returns>Returns a packageId</returns>
        public IResult<int> UpdatePackage(int packageId, IUaPackage uaPackage)
        {
            // Unlike the create path, the update path comes from calling Value with the package
            // id. The body is sent with PUT rather than POST.
            string apiCall = ConfigHelper.Ua.Api.RestPathPackageUpdate.Value(packageId)
                + ConfigHelper.Ua.Api.DelimiterCharacter.Value;
            try
            {
                UaPackage createdUaPackage = Mapper.ToUaPackage(uaPackage);
                string postBody = JsonConvert.SerializeObject(createdUaPackage,
                    Formatting.Indented,
                    new JsonSerializerSettings { NullValueHandling = NullValueHandling.Ignore }
                );
                UaPackageCreateUpdateResult uaPackageCreateUpdate =
                    new HttpHelper().DoPut<UaPackageCreateUpdateResult>(apiCall, postBody);
                return new Result<int>
                {
                    Error = false,
                    Data = uaPackageCreateUpdate.data.package_id,
                };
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
        /// Creates permissions.
        /// </summary>
        /// <param name="uaPermissions">Array of UA user grants.</param>
        /// <returns>Returns an array of permissions names.</returns>
        public IResult<string[]> CreatePermission(IUaPermission[] uaPermissions)
        {
            // The same configured permissions path serves creation here with POST and listing in
            // GetAllPermissions with GET.
            string apiCall = ConfigHelper.Ua.Api.RestPathPermissions.Value
                + ConfigHelper.Ua.Api.DelimiterCharacter.Value;
            try
            {
                // The mapped permissions are wrapped in a Request object's permissions member. The
                // JSON is therefore an object with a permissions property, not a bare array.
                Request body = new Request();
                body.permissions = Mapper.ToUaPermissions(uaPermissions);
                string postBody = JsonConvert.SerializeObject(body, Formatting.Indented,
                    new JsonSerializerSettings { NullValueHandling = NullValueHandling.Ignore }
                );
                UaPermissionCreateResult uaPermissionCreate =
                    new HttpHelper().DoPost<UaPermissionCreateResult>(apiCall, postBody);
                // Data is the array of permission names from the response's data member, passed
                // through unchanged.
                return new Result<string[]>
                {
                    Error = false,
                    Data = uaPermissionCreate.data.permissions,
                };
            }
            catch (Exception ex)
            {
                return new Result<string[]>
                {
                    Error = true,
                    Message = String.Format(SR.UnexpectedErrorWith_P1, ex.Message),
                };
            }
        }

        /// <summary>
        /// Creates package permissions.
        /// </summary>
        /// <param name="packageId">Requires a Package Id.</param>
        /// <param name="uaPermissions">Array of User grants. </param>
        /// <returns>Returns the Package Id.</returns>
        public IResult<int> CreatePackagePermission(int packageId, IUaPermission[] uaPermissions)
        {
            // Here the configured value is a composite format string, and String.Format puts
            // packageId into its placeholder. For example, a format containing {0} with packageId
            // 12 yields that path with 12 in place of {0}.
            string apiCall = String.Format(ConfigHelper.Ua.Api.RestPathPackagePermissions.Value, packageId)
                + ConfigHelper.Ua.Api.DelimiterCharacter.Value;
            try
            {
                Request body = new Request();
                body.permissions = Mapper.ToUaPermissions(uaPermissions);
                string postBody = JsonConvert.SerializeObject(body, Formatting.Indented,
                    new JsonSerializerSettings { NullValueHandling = NullValueHandling.Ignore }
                );
                // The response reports the id of the package the permissions were attached to, and
                // that id becomes Data.
                UaPackagePermissionCreateResult result =
                    new HttpHelper().DoPost<UaPackagePermissionCreateResult>(apiCall, postBody);
                return new Result<int>
                {
                    Error = false,
                    Data = result.data.package_id,
                };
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
        /// Gets all UA packages.
        /// </summary>
        /// <returns>Returns a list of UA packages.</returns>
        public IResult<List<UaPackage>> GetAllPackages()
        {
            // Listing reuses the package create path, sent with GET and no body.
            string apiCall = ConfigHelper.Ua.Api.RestPathPackageCreate.Value
                + ConfigHelper.Ua.Api.DelimiterCharacter.Value;
            try
            {
                // The response's data is already a List<UaPackage> and is returned directly,
                // without mapping back to the interface type.
                GetUaPackageResult uaPackageGetResult =
                    new HttpHelper().DoGet<GetUaPackageResult>(apiCall);
                return new Result<List<UaPackage>>
                {
                    Error = false,
                    Data = uaPackageGetResult.data,
                };
            }
            catch (Exception ex)
            {
                return new Result<List<UaPackage>>
                {
                    Error = true,
                    Message = String.Format(SR.UnexpectedErrorWith_P1, ex.Message),
                };
            }
        }

        /// <summary>
        /// Gets all user grants(permissions), by user.
        /// </summary>
        /// <returns>Returns an array of permissions.</returns>
        public IResult<UaPermission[]> GetAllPermissions()
        {
            // Reuses the permissions path with GET. The response data is already a UaPermission
            // array, so no mapping happens.
            string apiCall = ConfigHelper.Ua.Api.RestPathPermissions.Value
                + ConfigHelper.Ua.Api.DelimiterCharacter.Value;
            try
            {
                GetUaUserPermissionResult uaUserPermissionGetResult =
                    new HttpHelper().DoGet<GetUaUserPermissionResult>(apiCall);
                return new Result<UaPermission[]>
                {
                    Error = false,
                    Data = uaUserPermissionGetResult.data,
                };
            }
            catch (Exception ex)
            {
                return new Result<UaPermission[]>
                {
                    Error = true,
                    Message = String.Format(SR.UnexpectedErrorWith_P1, ex.Message),
                };
            }
        }
    }
}
