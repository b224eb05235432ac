/*
 * Declares the user record that callers fill in and the repos send on; Mapper.ToUaUser copies each
 * of these members into a UaUser model.
 */
namespace Fennorio.Ua.Repo.Entities
{
    /// <summary>
    /// A UA user.
    /// </summary>
    public interface IUaUser
    {
        int id { get; set; }
        string username { get; set; }
        string first_name { get; set; }
        string last_name { get; set; }
        string email { get; set; }
        string phone_number { get; set; }
        string mobile_phone { get; set; }
        string last_service_url { get; set; }
        /// <summary>
        /// These four members are typed object, so Mapper hands their values on without any
        /// conversion.
        /// </summary>
        object last_bioauth_authenticated_at { get; set; }
        object voice_id_for_bioauth { get; set; }
        object deleted_at { get; set; }
        object password_reset_question { get; set; }
        string preferred_language { get; set; }
        bool suspended { get; set; }
        string suspension_reason { get; set; }
        string student_id { get; set; }
        string absorb_student_id { get; set; }
        /// <summary>
        /// Mapper.ToUaUser turns these into new UaPermission and UaAddress objects, and a null
        /// array or address stays null.
        /// </summary>
        IUaPermission[] permissions { get; set; }
        IUaAddress street_address_billing { get; set; }
        IUaAddress street_address_shipping { get; set; }
        string source_signature { get; set; }
        string gender { get; set; }
        string customer_origin { get; set; }
    }
}
