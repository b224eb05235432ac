/*
 * Calls the UA REST API for users, permissions, purchases, packages, tokens and merges. Each
 * method builds a path from ConfigHelper.Ua.Api settings, serializes any body with
 * Newtonsoft.Json, sends it through a new HttpHelper and unwraps the response's data field into a
 * Result. Most paths end with the delimiter. The class keeps no state between calls. Most methods
 * turn exceptions into a Result with Error set and an SR message; ReturnProduct converts only
 * KeyNotFoundException, and the two merge methods wrap and rethrow instead.
 */
using Fennorio.Ua.Repo.Entities;
using Fennorio.Ua.Repo.Lib;
using Fennorio.Ua.Repo.Models;
using Fennorio.Ua.Resources;
using Newtonsoft.Json;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Fennorio.Ua.Repo
{
    /// <summary>
    /// UA api services.
    /// </summary>
    public class UaRepo : IUaRepo
    {
        /// <summary>
        /// Gets the UA user permissions.
        /// </summary>
        /// <param name="userId">The user identifier.</param>
        public IResult<IEnumerable<IUaPermission>> GetUserPermissions(int userId)
        {
            // string.Format puts userId into the template's placeholders, then the delimiter is
            // appended; a template without a placeholder yields the same path for every user.
            string restPath = string.Format(ConfigHelper.Ua.Api.RestPathUserPermissions.Value, userId) +
                              ConfigHelper.Ua.Api.DelimiterCharacter.Value;

            try
            {
                GetUaUserPermissionResult response = new HttpHelper().DoGet<GetUaUserPermissionResult>(restPath);
                // The permission array is returned as is through IEnumerable covariance; a
                // response with null data gives a successful result whose Data is null.
                return new Result<IEnumerable<IUaPermission>> { Error = false, Data = response.data };
            }
            catch (KeyNotFoundException)
            {
                // Any KeyNotFoundException raised inside the try becomes a user-not-found message
                // naming userId; Data stays at its default, null.
                return new Result<IEnumerable<IUaPermission>>
                {
                    Error = true,
                    Message = string.Format(SR.UserNotFound_P1, userId)
                };
            }
            catch (Exception ex)
            {
                // Every other exception, including a null reference from a null response, is
                // reported with its message through SR.UnexpectedErrorWith_P1 rather than
                // rethrown.
                return new Result<IEnumerable<IUaPermission>>
                {
                    Error = true,
                    Message = string.Format(SR.UnexpectedErrorWith_P1, ex.Message)
                };
            }
        }


        public IResult<int> CreateUserPermission(int userId, IUaPermission[] permission)
        {
            string restPath = string.Format(ConfigHelper.Ua.Api.RestPathUserPermissions.Value, userId) +
                              ConfigHelper.Ua.Api.DelimiterCharacter.Value;

            try
            {
                var request = new UaPermission.Request();
                // The mapped permissions go into a Request wrapper so the indented body is an
                // object with a permissions array.
                request.permissions = Mapper.ToUaPermissions(permission);
                var parameterToPost = JsonConvert.SerializeObject(request, Formatting.Indented);
                UaUserPermissionCreateResult response = new HttpHelper().DoPost<UaUserPermissionCreateResult>(restPath, parameterToPost);
                // Success reports the user id echoed by the response, not the userId argument; a
                // response without data throws here and lands in the general catch.
                return new Result<int> { Error = false, Data = response.data.user_id };
            }
            catch (KeyNotFoundException)
            {
                return new Result<int>
                {
                    Error = true,
                    Message = string.Format(SR.UserNotFound_P1, userId)
                };
            }
            catch (Exception ex)
            {
                return new Result<int>
                {
                    Error = true,
                    Message = string.Format(SR.UnexpectedErrorWith_P1, ex.Message)
                };
            }
        }


        /// <summary>
        /// Gets the user.
        /// </summary>
        /// <param name="userId">The user identifier.</param>
        public IResult<IUaUser> GetUser(int userId)
        {
            // The path joins the users path, the delimiter and the id; for userId 42 it ends with
            // the delimiter followed by 42, with no trailing delimiter as the other methods have.
            string restPath = ConfigHelper.Ua.Api.RestPathUsers.Value + ConfigHelper.Ua.Api.DelimiterCharacter.Value + userId;
            try
            {
                GetUaUserResult response = new HttpHelper().DoGet<GetUaUserResult>(restPath);
                return new Result<IUaUser> { Error = false, Data = response.data };
            }
            catch (KeyNotFoundException)
            {
                // On not found, Data carries a UaUser with id -1, so callers can test the id as
                // well as Error; on other failures Data stays null.
                return new Result<IUaUser> { Error = true, Message = string.Format(SR.UserNotFound_P1, userId), Data = new UaUser() { id = -1 } };
            }
            catch (Exception ex)
            {
                return new Result<IUaUser> { Error = true, Message = string.Format(SR.UnexpectedErrorWith_P1, ex.Message) };
            }
        }

        /// <summary>
        /// Purchases the product.
        /// </summary>
        /// <param name="userId">The user identifier.</param>
        /// <param name="purchase">The purchase.</param>
        public IResult<string> PurchaseProduct(int userId, IUaPurchase purchase)
        {
            // RestPathSetUserPurchase is invoked with userId to build the path, unlike the string
            // templates filled by string.Format in the permission methods.
            string restPath = ConfigHelper.Ua.Api.RestPathSetUserPurchase.Value(userId) + ConfigHelper.Ua.Api.DelimiterCharacter.Value;
            try
            {
                var uaPurchase = Mapper.ToUaPurchase(purchase);
                // Serialized without indentation and without ignoring nulls, so unset purchase
                // fields are sent as explicit nulls.
                var parameterToPost = JsonConvert.SerializeObject(uaPurchase);

                PurchaseDataResult response = new HttpHelper().DoPost<PurchaseDataResult>(restPath, parameterToPost);
                return new Result<string> { Error = false, Data = response.data.purchase_id };

            }
            catch (Exception ex)
            {
                // There is no not-found case here: every failure, a KeyNotFoundException included,
                // gets the generic unexpected-error message.
                return new Result<string> { Error = true, Message = string.Format(SR.UnexpectedErrorWith_P1, ex.Message) };
            }
        }

        /// <summary>
        /// Generate User 
        /// </summary>
        public IResult<int> GenerateUser(IUaUser user)
        {
            string restPath = ConfigHelper.Ua.Api.RestPathGenerateUsers.Value + ConfigHelper.Ua.Api.DelimiterCharacter.Value;
            try
            {
                UaUser ua = Mapper.ToUaUser(user);
                // Null properties are left out of the body, so only the fields the mapped user has
                // set are sent.
                string parameterToPost = JsonConvert.SerializeObject(ua, Formatting.Indented,
                    new JsonSerializerSettings()
                    {
                        NullValueHandling = NullValueHandling.Ignore
                    });
                CommonUaUserResult response = new HttpHelper().DoPost<CommonUaUserResult>(restPath, parameterToPost);
                // The result is the new user's id taken from response.data.user_id.
                return new Result<int> { Error = false, Data = response.data.user_id };
            }
            catch (Exception ex)
            {
                return new Result<int> { Error = true, Message = string.Format(SR.UnexpectedErrorWith_P1, ex.Message) };
            }
        }
        /// <summary>
        /// Update User 
        /// </summary>
        /// <param name="user">Top level API user</param>
        public IResult<int> UpdateUser(IUaUser user)
        {
            // user.id is read outside the try, so a null user throws to the caller instead of
            // producing an error result.
            string restPath = ConfigHelper.Ua.Api.RestPathUpdateUsers.Value(user.id) + ConfigHelper.Ua.Api.DelimiterCharacter.Value;
            try
            {
                UaUser ua = Mapper.ToUaUser(user);
                string parameterToPost = JsonConvert.SerializeObject(ua, Formatting.Indented,
                    new JsonSerializerSettings()
                    {
                        NullValueHandling = NullValueHandling.Ignore
                    });
                // PATCH with null fields omitted, so properties left null are not sent; the result
                // is the user id echoed by the response.
                CommonUaUserResult response = new HttpHelper().DoPatch<CommonUaUserResult>(restPath, parameterToPost);
                return new Result<int> { Error = false, Data = response.data.user_id };
            }
            catch (Exception ex)
            {
                return new Result<int> { Error = true, Message = string.Format(SR.UnexpectedErrorWith_P1, ex.Message) };
            }
        }


        /// <summary>
        /// Suspend User
        /// </summary>
        public IResult<int> SuspendUser(IUaUser user)
        {
            // This path holds no user id; the user to suspend is identified only by the serialized
            // body.
            string restPath = ConfigHelper.Ua.Api.RestPathSuspendUsers.Value + ConfigHelper.Ua.Api.DelimiterCharacter.Value;
            try
            {
                UaUser ua = Mapper.ToUaUser(user);
                string parameterToPost = JsonConvert.SerializeObject(ua, Formatting.Indented,
                    new JsonSerializerSettings()
                    {
                        NullValueHandling = NullValueHandling.Ignore
                    });
                CommonUaUserResult response = new HttpHelper().DoPatch<CommonUaUserResult>(restPath, parameterToPost);
                return new Result<int> { Error = false, Data = response.data.user_id };
            }
            catch (Exception ex)
            {
                return new Result<int> { Error = true, Message = string.Format(SR.UnexpectedErrorWith_P1, ex.Message) };
            }
        }

        /// <summary>
        /// Re-Instate Suspended User 
        /// </summary>

        public IResult<int> ReinstateUser(IUaUser user)
        {
            // Same shape as SuspendUser: a fixed path, the user in a PATCH body with nulls
            // omitted, and the echoed user id as the result.
            string restPath = ConfigHelper.Ua.Api.RestPathReinstateUsers.Value + ConfigHelper.Ua.Api.DelimiterCharacter.Value;
            try
            {
                UaUser ua = Mapper.ToUaUser(user);
                string parameterToPost = JsonConvert.SerializeObject(ua, Formatting.Indented,
                    new JsonSerializerSettings()
                    {
                        NullValueHandling = NullValueHandling.Ignore
                    });
                CommonUaUserResult response = new HttpHelper().DoPatch<CommonUaUserResult>(restPath, parameterToPost);
                return new Result<int> { Error = false, Data = response.data.user_id };
            }
            catch (Exception ex)
            {
                return new Result<int> { Error = true, Message = string.Format(SR.UnexpectedErrorWith_P1, ex.Message) };
            }
        }

        /// <summary>
        /// Search user
        /// </summary>
        public IResult<List<IUaUser>> SearchUserByName(string firstName, string lastName)
        {
            string restPath = ConfigHelper.Ua.Api.SearchUser.Value +
                                   ConfigHelper.Ua.Api.DelimiterCharacter.Value;
            // A null name stays a null element in its list, since ignoring nulls drops null
            // properties but not null items inside a list.
            var search = new Search(firstName, lastName);


            // Serialization happens before the try, so an exception thrown there reaches the
            // caller.
            string parameterToPost = JsonConvert.SerializeObject(search, Formatting.Indented,
                              new JsonSerializerSettings()
                              {
                                  NullValueHandling = NullValueHandling.Ignore
                              });
            try
            {
                GetUaUsersResult response =
                     new HttpHelper().DoPost<GetUaUsersResult>(restPath, parameterToPost);
                // Cast and ToList copy the List<UaUser> into a new List<IUaUser>, because List<T>
                // is not covariant; null data makes Cast throw, which the catch turns into an
                // error result.
                return new Result<List<IUaUser>>
                {
                    Error = false,
                    Data = response.data.Cast<IUaUser>().ToList()
                };
            }
            catch (Exception ex)
            {
                return new Result<List<IUaUser>> { Error = true, Message = string.Format(SR.UnexpectedErrorWith_P1, ex.Message) };
            }
        }

        /// <summary>
        /// reverse the purchase status and product return
        /// </summary>
        public IResult<string> ReturnProduct(string userId, string purchase_id)
        {
            string restPath = ConfigHelper.Ua.Api.RestPathReturnProduct.Value(userId, purchase_id) + ConfigHelper.Ua.Api.DelimiterCharacter.Value;
            try
            {
                // PUT with an empty body; the path alone, built from userId and purchase_id, names
                // what is returned.
                ReturnProduct response = new HttpHelper().DoPut<ReturnProduct>(restPath, string.Empty);
                return new Result<string> { Error = false, Data = response.data.purchase_id };
            }
            catch (KeyNotFoundException)
            {
                // Only KeyNotFoundException is converted here; any other exception, including a
                // null reference from a response without data, reaches the caller.
                return new Result<string> { Error = true, Message = string.Format(SR.UserNotFound_P1, userId)

                };
            }
        }

        public IResult<int> RevokeGrantForPackage(string userId, int grantId)
        {
            string restPath = ConfigHelper.Ua.Api.RestPathRevokeGrantForPackage.Value(userId, grantId) + ConfigHelper.Ua.Api.DelimiterCharacter.Value;
            try
            {
                // PATCH with an empty body; the result is the grantId echoed by the response, not
                // the argument.
                RevokeGrantForPackageResult response = new HttpHelper().DoPatch<RevokeGrantForPackageResult>(restPath, string.Empty);
                return new Result<int> { Error = false, Data = response.data.grantId };
            }
            catch (KeyNotFoundException)
            {
                return new Result<int> { Error = true, Message = string.Format(SR.UserNotFound_P1, userId) };
            }
            catch (Exception ex)
            {
                return new Result<int> { Error = true, Message = string.Format(SR.UnexpectedErrorWith_P1, ex.Message) };
            }
        }

        /// <summary>
        /// Gets the package permissions.
        /// </summary>
        /// <param name="packageId">The package identifier.</param>
        public IResult<IEnumerable<IUaPermission>> GetPackagePermissions(int packageId)
        {
            string restPath = string.Format(ConfigHelper.Ua.Api.RestPathPackagePermissions.Value, packageId) +
                              ConfigHelper.Ua.Api.DelimiterCharacter.Value;
            try
            {
                GetUaPackagePermissionResult response = new HttpHelper().DoGet<GetUaPackagePermissionResult>(restPath);
                return new Result<IEnumerable<IUaPermission>>()
                {
                    Error = false,
                    Data = response.data
                };
            }
            catch (KeyNotFoundException)
            {
                // A missing package gets the key-code-not-found message with packageId, not the
                // user-not-found text the user methods use.
                return new Result<IEnumerable<IUaPermission>>
                {
                    Error = true,
                    Message = string.Format(SR.KeyCodeNotFound_P1, packageId)
                };
            }
            catch (Exception ex)
            {
                return new Result<IEnumerable<IUaPermission>>
                {
                    Error = true,
                    Message = string.Format(SR.UnexpectedErrorWith_P1, ex.Message)
                };
            }
        }

        public IResult<string> GetTokenByUserName(string username)
        {
            // The path is built by calling RestPathPasswordResetToken with the username, then sent
            // as a PUT with an empty body; the returned token is the result.
            string restPath = ConfigHelper.Ua.Api.RestPathPasswordResetToken.Value(username) + ConfigHelper.Ua.Api.DelimiterCharacter.Value;
            try
            {
                ReturnToken response = new HttpHelper().DoPut<ReturnToken>(restPath, string.Empty);
                return new Result<string> { Error = false, Data = response.data.token };
            }
            catch (KeyNotFoundException)
            {
                return new Result<string> { Error = true, Message = string.Format(SR.UserNotFound_P1, username) };
            }
            catch (Exception ex)
            {
                return new Result<string> { Error = true, Message = string.Format(SR.UnexpectedErrorWith_P1, ex.Message) };
            }
        }
        /// <summary>
        /// Prepare for merging 2 UA users
        /// </summary>
        /// <param name="mergeContacts">Source UA user to be merged and destination UA user</param>
        /// <returns>merge_id that is used in merge action</returns>
        public IResult<string> mergePrepare(Uamerge mergeContacts)
        {
            string restPath = ConfigHelper.Ua.Api.MergePrepare.Value + ConfigHelper.Ua.Api.DelimiterCharacter.Value;
            // Serialized before the try, so a serialization error is not wrapped.
            var parameterToPost = JsonConvert.SerializeObject(mergeContacts);
            try
            {
                // The merge id is read from data.ua.merge_id; a response missing either level
                // throws and is wrapped below.
                var response = new HttpHelper().DoPost<UamergeCommit.MergeDataResult>(restPath, parameterToPost);
                return new Result<string> { Error = false, Data = response.data.ua.merge_id };
            }
            catch (Exception ex)
            {
                // Failure is never returned as an error result here: the exception is rethrown
                // wrapped, with the original as InnerException, so a returned result always has
                // Error false.
                throw new Exception("Merge Prepare failed", ex);
            }
        }

        /// <summary>
        /// Commit merge action on UA Users
        /// </summary>
        /// <param name="merge_id">merge id from mergePrepare action</param>
        /// <returns>
        /// The merge result data.
        /// </returns>
        public IResult<string> mergeCommit(int merge_id)
        {
            string restPath = ConfigHelper.Ua.Api.MergeCommit.Value(merge_id) + ConfigHelper.Ua.Api.DelimiterCharacter.Value;
            try
            {
                // POST with an empty body; the data string is returned through ToString, and null
                // data throws and is wrapped below.
                var response = new HttpHelper().DoPost<UamergeCommit.MergeRunDataResult>(restPath, string.Empty);
                return new Result<string> { Error = false, Data = response.data.ToString() };
            }
            catch (Exception ex)
            {

                // The rethrown exception's message carries the merge id, and the cause stays as
                // InnerException.
                throw new Exception("UA Merge API failed to merge the trainees in UA. Merge ID:" + merge_id, ex);

            }
        }
    }
}
