// Stand-in for the JsonFx.Json library (JsonFx is not served by the package registry): its
// JsonReader.Deserialize<T>, handed on to System.Text.Json, filling public fields and properties.
using System.Text.Json;

namespace JsonFx.Json
{
	public class JsonReader
	{
		static readonly JsonSerializerOptions options = new JsonSerializerOptions { IncludeFields = true };

		public static T Deserialize<T>(string value)
		{
			return JsonSerializer.Deserialize<T>(value, options);
		}
	}
}
