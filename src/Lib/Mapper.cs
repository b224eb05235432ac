/*
 * Builds fresh model objects from caller-supplied interface values, member by member, converting
 * nested permissions, addresses and package ids too, while object-typed members are passed on as
 * they are. A null argument to ToUaUser, ToUaPurchase, ToUaPackage or the site license mappers
 * throws NullReferenceException. A null permission array, a null address, or a null packages array
 * maps to null.
 */
using System.Linq;
using Fennorio.Ua.Repo.Entities;
using Fennorio.Ua.Repo.Models;

namespace Fennorio.Ua.Repo.Lib
{
    /// <summary>
    /// Copies the values of the interfaces that callers hand in into the model classes that the
    /// repos serialize.
    /// </summary>
    public static class Mapper
    {
        /// <summary>
        /// Copies all 23 members; the permissions array and both addresses go through the helpers
        /// below, so a null one stays null instead of throwing.
        /// </summary>
        public static UaUser ToUaUser(IUaUser user)
        {
            return new UaUser
            {
                id = user.id,
                username = user.username,
                first_name = user.first_name,
                last_name = user.last_name,
                email = user.email,
                phone_number = user.phone_number,
                mobile_phone = user.mobile_phone,
                last_service_url = user.last_service_url,
                last_bioauth_authenticated_at = user.last_bioauth_authenticated_at,
                voice_id_for_bioauth = user.voice_id_for_bioauth,
                deleted_at = user.deleted_at,
                password_reset_question = user.password_reset_question,
                preferred_language = user.preferred_language,
                suspended = user.suspended,
                suspension_reason = user.suspension_reason,
                student_id = user.student_id,
                absorb_student_id = user.absorb_student_id,
                permissions = ToUaPermissions(user.permissions),
                street_address_billing = ToUaAddress(user.street_address_billing),
                street_address_shipping = ToUaAddress(user.street_address_shipping),
                source_signature = user.source_signature,
                gender = user.gender,
                customer_origin = user.customer_origin
            };
        }

        public static UaPermission[] ToUaPermissions(IUaPermission[] permissions)
        {
            // A null array gives null rather than an empty array, but a null element inside it
            // throws when its id is read; ToArray runs the Select once, so later changes to the
            // input do not reach the result.
            return permissions?.Select(p => new UaPermission
            {
                id = p.id,
                name = p.name,
                permission_type = p.permission_type,
                expiration_at = p.expiration_at
            }).ToArray();
        }

        /// <summary>
        /// Copies the three purchase strings unchanged; package_id stays a string here, unlike the
        /// int package ids elsewhere.
        /// </summary>
        public static UaPurchase ToUaPurchase(IUaPurchase purchase)
        {
            return new UaPurchase
            {
                package_id = purchase.package_id,
                authorization_type = purchase.authorization_type,
                authorization = purchase.authorization
            };
        }

        /// <summary>
        /// The three object-typed timestamps are copied as references, not converted.
        /// </summary>
        public static UaPackage ToUaPackage(IUaPackage package)
        {
            return new UaPackage
            {
                id = package.id,
                name = package.name,
                created_at = package.created_at,
                updated_at = package.updated_at,
                deleted_at = package.deleted_at
            };
        }

        /// <summary>
        /// redemption_limit and all_packages are nullable, so a member left null stays null in the
        /// model rather than becoming 0 or false.
        /// </summary>
        public static UaSiteLicenseForCreateUpdate ToUaSiteLicenseCreate(IUaSiteLicenseForCreateUpdate siteLicense)
        {
            return new UaSiteLicenseForCreateUpdate
            {
                id = siteLicense.id,
                id_for_institution = siteLicense.id_for_institution,
                redemption_limit = siteLicense.redemption_limit,
                all_packages = siteLicense.all_packages
            };
        }

        public static UaSiteLicenseDeactivate ToUaSiteLicenseDeactivate(IUaSiteLicenseDeactivate deactivate)
        {
            return new UaSiteLicenseDeactivate { deactivation_reason = deactivate.deactivation_reason };
        }

        /// <summary>
        /// Each id is rewrapped through the UaPackageId constructor and cast to the interface, so
        /// ToArray yields an IUaPackageId array.
        /// </summary>
        public static UaSiteLicensePackage ToUaSiteLicensePackage(IUaSiteLicensePackage sitePackage)
        {
            return new UaSiteLicensePackage
            {
                packages = sitePackage.packages?.Select(p => (IUaPackageId)new UaPackageId(p.package_id)).ToArray()
            };
        }

        /// <summary>
        /// Checks for null itself, so a user whose billing or shipping address is null maps to a
        /// UaUser with that address null.
        /// </summary>
        private static UaAddress ToUaAddress(IUaAddress address)
        {
            if (address == null)
            {
                return null;
            }
            return new UaAddress
            {
                street_address1 = address.street_address1,
                street_address2 = address.street_address2,
                locality = address.locality,
                city = address.city,
                province = address.province,
                postal_code = address.postal_code,
                country_code = address.country_code
            };
        }
    }
}
