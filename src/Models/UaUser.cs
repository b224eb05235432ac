/*
 * Holds a user record for Json.NET to fill from snake_case JSON keys. Properties typed as
 * interfaces carry ConcreteTypeConverter so deserializing creates UaPermission and UaAddress
 * instances. The properties typed object take whatever raw value Json.NET produces, or null.
 */
using System;
using Newtonsoft.Json;

using Fennorio.Ua.Repo.Entities;
using Fennorio.Ua.Repo.Lib;


namespace Fennorio.Ua.Repo.Models
{
	public class UaUser : IUaUser
	{
		public int id { get; set; }
		public string username { get; set; }
		public string first_name { get; set; }
		public string last_name { get; set; }
		public string email { get; set; }
		public string phone_number { get; set; }
		public string mobile_phone { get; set; }
		public string last_service_url { get; set; }
		public object last_bioauth_authenticated_at { get; set; }
		public object voice_id_for_bioauth { get; set; }
		public object deleted_at { get; set; }
		public object password_reset_question { get; set; }
		public string preferred_language { get; set; }
		public bool suspended { get; set; }
		public string suspension_reason { get; set; }
		public string student_id { get; set; }
        public string absorb_student_id { get; set; }
        /// <summary>
        /// Json.NET cannot create an interface array, so the converter deserializes the JSON array
        /// as UaPermission[] and assigns it here.
        /// </summary>
        [JsonConverter(typeof(ConcreteTypeConverter<UaPermission[]>))]
		public IUaPermission[] permissions { get; set; }
		/// <summary>
		/// Both address properties use the same converter, so each JSON address object becomes a
		/// UaAddress; a JSON null leaves the property null.
		/// </summary>
		[JsonConverter(typeof(ConcreteTypeConverter<UaAddress>))]
		public IUaAddress street_address_billing {get;set;}
		[JsonConverter(typeof(ConcreteTypeConverter<UaAddress>))]
		public IUaAddress street_address_shipping { get; set; }

		public string source_signature { get; set; }
        public String gender { get; set; }
        public String customer_origin { get; set; }
	}
}
