// Stand-in for the remote web server that WebClientActions talks to. The real server is no part
// of this code; this one answers TEST, LOGIN and USERINFO from the users in users.json.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Web;
using CATI_Home.Common;

namespace CATI_Home.Stubs
{
	/// <summary>
	/// A user of the stand-in, as read from users.json
	/// </summary>
	public class User
	{
		public string Username;
		public string Password;
		public long Interviewernumber;
		public string Firstname;
		public string Lastname;
	}

	/// <summary>
	/// Stand-in web server: one JSONAction a POST in the form field JSON, one JSONResponse a reply
	/// </summary>
	public class WebServer
	{
		HttpListener listener = new HttpListener();
		List<User> users;
		Dictionary<string, User> sessions = new Dictionary<string, User>();
		volatile bool stopped;

		/// <summary>
		/// Number of replies sent gzip-compressed
		/// </summary>
		public int CompressedReplies;

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="prefix">Address to listen on, e.g. http://localhost:8080/</param>
		public WebServer(string prefix)
		{
			listener.Prefixes.Add(prefix);
			Serializer.DeSerialize(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "users.json")), out users);
		}

		/// <summary>
		/// Starts listening and answers the requests on a background thread
		/// </summary>
		public void Start()
		{
			listener.Start();
			new Thread(Serve) { IsBackground = true }.Start();
		}

		/// <summary>
		/// Stops listening
		/// </summary>
		public void Stop()
		{
			// Set first: Close fails the waiting GetContext before IsListening turns false.
			stopped = true;
			listener.Close();
		}

		void Serve()
		{
			try
			{
				while (true)
					Answer(listener.GetContext());
			}
			catch (Exception) when (stopped)
			{
			}
		}

		void Answer(HttpListenerContext context)
		{
			string json = HttpUtility.ParseQueryString(new StreamReader(context.Request.InputStream).ReadToEnd())["JSON"];
			JSONAction action;
			Serializer.DeSerialize(json, out action);
			string name = action == null ? null : action.Action;

			JSONResponse response = new JSONResponse();
			User user;
			switch (name)
			{
				case "TEST":
					response.Success = true;
					response.ServerData = "MOIN";
					break;
				case "LOGIN":
					JSONLogin login;
					Serializer.DeSerialize<JSONAction, JSONLogin>(json, out action, out login);
					user = login == null ? null : users.Find(u => u.Username == login.Username && u.Password == login.Password);
					if (user == null)
					{
						response.ServerData = "login failed";
						break;
					}
					string id = Convert.ToHexString(RandomNumberGenerator.GetBytes(16));
					sessions[id] = user;
					context.Response.AppendHeader("Set-Cookie", "SESSIONID=" + id + "; Path=/");
					response.Success = true;
					break;
				case "USERINFO":
					Cookie cookie = context.Request.Cookies["SESSIONID"];
					if (cookie == null || !sessions.TryGetValue(cookie.Value, out user))
					{
						response.ServerData = "not logged in";
						break;
					}
					response.Success = true;
					response.Data = new JSONUserinfo(user.Interviewernumber, user.Firstname, user.Lastname);
					break;
				default:
					response.ServerData = "unknown action: " + name;
					break;
			}

			byte[] reply = Encoding.UTF8.GetBytes(Serializer.Serialize(response));
			context.Response.ContentType = "application/json; charset=utf-8";
			string accept = context.Request.Headers["Accept-Encoding"];
			if (accept != null && accept.Contains("gzip"))
			{
				MemoryStream packed = new MemoryStream();
				using (GZipStream gzip = new GZipStream(packed, CompressionMode.Compress))
					gzip.Write(reply, 0, reply.Length);
				reply = packed.ToArray();
				context.Response.AddHeader("Content-Encoding", "gzip");
				CompressedReplies++;
			}
			context.Response.ContentLength64 = reply.Length;
			context.Response.OutputStream.Write(reply, 0, reply.Length);
			context.Response.Close();
		}

		static void Main(string[] args)
		{
			string prefix = args.Length > 0 ? args[0] : "http://localhost:8080/";
			WebServer server = new WebServer(prefix);
			server.Start();
			Console.WriteLine("Stand-in web server listening on " + prefix + " (Enter or Ctrl+C stops)");
			// Without a console to read from, it runs until the process is stopped.
			if (Console.ReadLine() == null)
				Thread.Sleep(Timeout.Infinite);
			server.Stop();
		}
	}
}
