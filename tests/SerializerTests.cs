/*
 * Checks the JSON Serializer: an action with its login payload survives a round trip, a null value
 * yields false and an empty string, and null, blank, malformed or Data-less text is rejected.
 */
using CATI_Home.Common;
using Xunit;

namespace CATI_Home.Tests
{
	public class SerializerTests
	{
		[Fact]
		public void ActionWithLoginRoundTrips()
		{
			string json;
			Assert.True(Serializer.Serialize(new JSONAction("LOGIN", new JSONLogin("anna", "secret")), out json));

			JSONAction action;
			JSONLogin login;
			Assert.True(Serializer.DeSerialize<JSONAction, JSONLogin>(json, out action, out login));
			Assert.Equal("LOGIN", action.Action);
			Assert.Equal("anna", login.Username);
			Assert.Equal("secret", login.Password);
		}

		[Fact]
		public void NullValueIsNotSerialized()
		{
			string json;
			// Null input gives false and an empty string rather than null, from both overloads.
			Assert.False(Serializer.Serialize<JSONAction>(null, out json));
			Assert.Equal("", json);
			Assert.Equal("", Serializer.Serialize<JSONAction>(null));
		}

		[Theory]
		[InlineData(null)]
		[InlineData("  ")]
		[InlineData("{\"Success\": tru")]
		public void MissingBlankOrMalformedTextIsRejected(string text)
		{
			JSONResponse response;
			Assert.False(Serializer.DeSerialize(text, out response));
			Assert.Null(response);
		}

		[Fact]
		public void ReplyWithoutDataIsRejected()
		{
			JSONResponse response;
			JSONUserinfo info;
			// Success parses, but there is no Data, so the two-type overload fails.
			Assert.False(Serializer.DeSerialize<JSONResponse, JSONUserinfo>("{\"Success\":true}", out response, out info));
		}
	}
}
