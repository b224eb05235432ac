/*
 * Holds one user's site license usage: identity, status, timestamps and permission names. Json.NET
 * can fill it directly, because the snake_case property names match JSON keys.
 */
using System;
using Newtonsoft.Json;

using Fennorio.Ua.Repo.Entities;

namespace Fennorio.Ua.Repo.Models
{
	public class UaSiteLicenseUsage : IUaSiteLicenseUsage
	{
		public int user_id { get; set; }
		public string username { get; set; }
		public string first_name { get; set; }
		public string last_name { get; set; }
		public string status { get; set; }
		public DateTime created_at { get; set; }
		public DateTime updated_at { get; set; }
		public string[] permissions { get; set; }
	}
}
