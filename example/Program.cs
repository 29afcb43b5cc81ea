using System;
using CATI_Home;
using CATI_Home.Common;

/// <summary>
/// Example host: logs in to the server that App.config's WebServer setting names and asks who is logged in
/// </summary>
class Program
{
	static void Main(string[] args)
	{
		if (args.Length != 2)
		{
			Console.WriteLine("usage: dotnet run --project example -- <user> <password>");
			return;
		}
		WebClientActions actions = new WebClientActions();
		Console.WriteLine("TestConnection: " + actions.TestConnection());

		JSONResponse response;
		if (actions.SendGetJSON("LOGIN", new JSONLogin(args[0], args[1]), out response))
			Console.WriteLine("LOGIN: Success " + response.Success + ", ServerData " + response.ServerData);
		else
			Console.WriteLine("LOGIN: no reply");

		JSONUserinfo info;
		if (!actions.SendGetJSON<JSONUserinfo>("USERINFO", null, out response, out info))
			Console.WriteLine("USERINFO: no reply");
		else if (response.Success)
			Console.WriteLine("USERINFO: " + info.Interviewernumber + " " + info.Firstname + " " + info.Lastname);
		else
			Console.WriteLine("USERINFO: " + response.ServerData);
	}
}
