/*
 * Deserializes any type it is asked for as TConcrete, so a property declared with an interface
 * type gets a concrete object; writing serializes the value normally.
 */
using System;
using Newtonsoft.Json;
using Fennorio.Ua.Repo.Entities;

namespace Fennorio.Ua.Repo.Lib
{
	public class ConcreteTypeConverter<TConcrete> : JsonConverter
	{
		public override bool CanConvert(Type objectType)
		{
			return true;
		}

		public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
		{
			return serializer.Deserialize<TConcrete>(reader);
		}

		public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
		{
			serializer.Serialize(writer, value);
		}
	}
}
