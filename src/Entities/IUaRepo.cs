/*
 * Declares the user calls, each answering through an IResult whose Error and Message report
 * failure. The example program chains two of them: the int from GenerateUser is passed to GetUser
 * as the user id. ReturnProduct and RevokeGrantForPackage take the user id as a string, while the
 * other user calls take an int.
 */
using Fennorio.Ua.Repo.Models;
using System.Collections.Generic;

namespace Fennorio.Ua.Repo.Entities
{
    /// <summary>
    /// UA user services: users, their permissions, purchases and merges.
    /// </summary>
    public interface IUaRepo
    {
        IResult<IEnumerable<IUaPermission>> GetUserPermissions(int userId);
        IResult<int> CreateUserPermission(int userId, IUaPermission[] permission);
        IResult<IUaUser> GetUser(int userId);
        IResult<string> PurchaseProduct(int userId, IUaPurchase purchase);
        IResult<int> GenerateUser(IUaUser user);
        IResult<int> UpdateUser(IUaUser user);
        IResult<int> SuspendUser(IUaUser user);
        IResult<int> ReinstateUser(IUaUser user);
        IResult<List<IUaUser>> SearchUserByName(string firstName, string lastName);
        IResult<string> ReturnProduct(string userId, string purchase_id);
        IResult<int> RevokeGrantForPackage(string userId, int grantId);
        IResult<IEnumerable<IUaPermission>> GetPackagePermissions(int packageId);
        IResult<string> GetTokenByUserName(string username);
        /// <summary>
        /// mergePrepare answers with a string, but mergeCommit takes the merge id as an int.
        /// </summary>
        IResult<string> mergePrepare(Uamerge mergeContacts);
        IResult<string> mergeCommit(int merge_id);
    }
}
