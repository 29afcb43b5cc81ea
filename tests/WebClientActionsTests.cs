/*
 * Runs WebClientActions against a local WebServer: xUnit builds a new instance per test, whose
 * constructor starts a server on a free loopback port and points the WebServer setting at it, and
 * Dispose stops it.
 */
using System;
using System.Net;
using System.Net.Sockets;
using CATI_Home.Common;
using CATI_Home.Stubs;
using Xunit;

namespace CATI_Home.Tests
{
	/// <summary>
	/// Every test that changes the WebServer setting stays in this class, so none runs in parallel with another.
	/// </summary>
	public class WebClientActionsTests : IDisposable
	{
		WebServer server;
		string address = "http://localhost:" + FreePort() + "/";

		public WebClientActionsTests()
		{
			server = new WebServer(address);
			server.Start();
			Properties.Settings.Default.WebServer = address;
		}

		public void Dispose()
		{
			server.Stop();
		}

		static int FreePort()
		{
			// Port 0 lets the system pick a free port, which is released at once, so it is only
			// likely to stay free until the server binds it.
			TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
			probe.Start();
			int port = ((IPEndPoint)probe.LocalEndpoint).Port;
			probe.Stop();
			return port;
		}

		[Fact]
		public void TestConnectionNeedsAListeningServer()
		{
			Assert.True(new WebClientActions().TestConnection());

			// Nothing listens on this new port.
			Properties.Settings.Default.WebServer = "http://localhost:" + FreePort() + "/";
			Assert.False(new WebClientActions().TestConnection());
		}

		[Fact]
		public void LoginSessionIsKeptForUserinfo()
		{
			WebClientActions actions = new WebClientActions();
			JSONResponse response;
			Assert.True(actions.SendGetJSON("LOGIN", new JSONLogin("anna", "geheim"), out response));
			Assert.True(response.Success);

			JSONUserinfo info;
			Assert.True(actions.SendGetJSON<JSONUserinfo>("USERINFO", null, out response, out info));
			Assert.True(response.Success);
			Assert.Equal(1001, info.Interviewernumber);
			Assert.Equal("Anna", info.Firstname);
			Assert.Equal("Berger", info.Lastname);
			// Both replies were gzip-packed, which the server does only when Accept-Encoding
			// includes gzip.
			Assert.Equal(2, server.CompressedReplies);
		}

		[Fact]
		public void WrongPasswordOrNoLoginIsRefused()
		{
			JSONResponse response;
			Assert.True(new WebClientActions().SendGetJSON("LOGIN", new JSONLogin("anna", "falsch"), out response));
			Assert.False(response.Success);

			JSONUserinfo info;
			// A fresh instance holds no session cookie, so USERINFO is refused.
			Assert.True(new WebClientActions().SendGetJSON<JSONUserinfo>("USERINFO", null, out response, out info));
			Assert.False(response.Success);
			Assert.Equal("not logged in", response.ServerData);
		}
	}
}
