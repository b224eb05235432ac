/*
 * Declares package and permission calls, each answering through an IResult; CreatePermission
 * answers with strings, and the listing calls give the concrete UaPackage and UaPermission models
 * rather than interfaces.
 */
using Fennorio.Ua.Repo.Models;
using System.Collections.Generic;

namespace Fennorio.Ua.Repo.Entities
{
    /// <summary>
    /// UA package and permission services.
    /// </summary>
    public interface IUaPackageRepo
    {
        IResult<int> CreatePackage(IUaPackage uaPackage);
        IResult<int> UpdatePackage(int packageId, IUaPackage uaPackage);
        IResult<string[]> CreatePermission(IUaPermission[] uaPermissions);
        IResult<int> CreatePackagePermission(int packageId, IUaPermission[] uaPermissions);
        IResult<List<UaPackage>> GetAllPackages();
        IResult<UaPermission[]> GetAllPermissions();
    }
}
