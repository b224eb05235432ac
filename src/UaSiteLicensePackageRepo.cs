using Fennorio.Ua.Repo.Entities;
using Fennorio.Ua.Repo.Lib;
using Fennorio.Ua.Repo.Models;
using Fennorio.Ua.Resources;
using Newtonsoft.Json;
using System;

namespace Fennorio.Ua.Repo
{
    /// <summary>
    /// Provides UA site license package services.
    /// </summary>
    public class UaSiteLicensePackageRepo : IUaSiteLicensePackageRepo
    {
        /// <summary>
        /// Creates a new UA site license package.
        /// </summary>
        /// <param name="site_license_id">Site license Id.</param>
        /// <param name="siteLicensePackage">Specified site license package.</param>
        /// <returns>Returns an integer value which is the site license id.</returns>
        public IResult<int> Create(int site_license_id, IUaSiteLicensePackage siteLicensePackage)
        {
            // The site license id goes into the path; the package details go in the body.
            string apiCall = ConfigHelper.Ua.Api.RestPathCreateSiteLicensePackage.Value(site_license_id)
                + ConfigHelper.Ua.Api.DelimiterCharacter.Value;
            try
            {
                UaSiteLicensePackage slPackage = Mapper.ToUaSiteLicensePackage(siteLicensePackage);

                string postParams = JsonConvert.SerializeObject(slPackage,
                  Formatting.Indented,
                  new JsonSerializerSettings { NullValueHandling = NullValueHandling.Ignore }
                );

                SiteLicensePackageCreateResult result = new HttpHelper().DoPost<SiteLicensePackageCreateResult>(apiCall, postParams);
                // Error is not set, so success relies on the Result default; Data is the site
                // license id, not a package id.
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
                    Message = String.Format(SR.UnexpectedErrorWith_P1, ex.Message),
                };
            }
        }

        /// <summary>
        /// Deletes a UA site license package.
        /// </summary>
        /// <param name="site_license_id">Site license Id.</param>
        /// <param name="package_id">Package ID.</param>
        /// <returns>Package ID of the deleted package.</returns>
        public IResult<int> Delete(int site_license_id, int package_id)
        {
            string apiCall = ConfigHelper.Ua.Api.RestPathDeleteSiteLicensePackage.Value(site_license_id, package_id)
                + ConfigHelper.Ua.Api.DelimiterCharacter.Value;
            try
            {
                // DELETE sends no body; both ids travel in the path.
                SiteLicensePackageDeleteResult result = new HttpHelper().DoDelete<SiteLicensePackageDeleteResult>(apiCall);
                return new Result<int>
                {
                    Data = result.data.package_id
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
    }
}
