using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace CATI_Home.Common
{
	/// <summary>
	/// General serialization to and from JSON
	/// </summary>
	public class Serializer
	{
		/// <summary>
		/// Serialize object
		/// </summary>
		/// <typeparam name="T"></typeparam>
		/// <param name="value"></param>
		/// <param name="serializeJSON"></param>
		/// <returns></returns>
		public static bool Serialize<T>(T value, out string serializeJSON)
		{
			// The out value is always set, so on any failure the caller receives an empty string,
			// never null.
			serializeJSON = "";

			// Check object
			if (value == null)
			{
				// A null value yields false rather than the JSON literal null.
				return false;
			}

			try
			{
				// Serialize object to JSON string
				serializeJSON = JsonConvert.SerializeObject(value, Formatting.None);

				return true;
			}
			catch (Exception)
			{
				return false;
			}
		}

		/// <summary>
		/// Serialize object
		/// </summary>
		/// <typeparam name="T"></typeparam>
		/// <param name="value"></param>
		/// <returns>If successful the JSON string otherwise ""</returns>
		public static string Serialize<T>(T value)
		{
			// This overload cannot tell a failure from valid output, because every failure returns
			// an empty string.

			// Check object
			if (value == null)
			{
				return "";
			}

			try
			{
				// Serialize object to JSON string
				return JsonConvert.SerializeObject(value, Formatting.None);
			}
			catch (Exception)
			{
				return "";
			}
		}

		/// <summary>
		/// DeSerialize from JSON string to object
		/// </summary>
		/// <typeparam name="T"></typeparam>
		/// <param name="deserializeJSON"></param>
		/// <param name="value"></param>
		/// <returns></returns>
		public static bool DeSerialize<T>(string deserializeJSON, out T value)
		{
			value = default(T);

			// Check json
			if (deserializeJSON == null)
			{
				return false;
			}
			// Whitespace-only input is rejected here, so it never reaches the deserializer.
			if (deserializeJSON.Trim() == "")
			{
				return false;
			}

			try
			{
				// Deserialize JSON string to an object
				value = JsonConvert.DeserializeObject<T>(deserializeJSON);
			}
			catch (Exception)
			{
				// On failure value is left at default(T), because the assignment above never
				// completed.
				return false;
			}

			return true;
		}

		/// <summary>
		/// DeSerialize from JSON string to object
		/// </summary>
		/// <typeparam name="T"></typeparam>
		/// <typeparam name="U"></typeparam>
		/// <param name="deserializeJSON"></param>
		/// <param name="value"></param>
		/// <param name="subvalue"></param>
		/// <returns></returns>
		public static bool DeSerialize<T, U>(string deserializeJSON, out T value, out U subvalue)
		{
			value = default(T);
			subvalue = default(U);

			// Check json
			if (deserializeJSON == null)
			{
				return false;
			}
			if (deserializeJSON.Trim() == "")
			{
				return false;
			}

			try
			{
				// Deserialize JSON string to an object
				value = JsonConvert.DeserializeObject<T>(deserializeJSON);

				// The text is parsed a second time as a JObject so that the Data member can be
				// pulled out; a top-level JSON array fails the cast and lands in the catch.
				var json = (JObject)JsonConvert.DeserializeObject(deserializeJSON);
				var sub = json["Data"];
				if (sub == null)
				{
					// A missing Data member returns false even though value has already been
					// filled in.
					return false;
				}
				// The Data token is written back to text and parsed as U, so a JSON null there
				// gives default(U).
				subvalue = JsonConvert.DeserializeObject<U>(sub.ToString());
			}
			catch (Exception)
			{
				return false;
			}

			return true;
		}
	}
}
