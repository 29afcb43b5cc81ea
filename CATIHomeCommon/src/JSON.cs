using System;

namespace CATI_Home.Common
{
	/// <summary>
	/// JSON data object
	/// </summary>
	public class JSONAction
	{
		/// <summary>
		/// Action
		/// </summary>
		public string Action;
		/// <summary>
		/// Generic data
		/// </summary>
		public object Data;

		/// <summary>
		/// Constructor
		/// </summary>
		public JSONAction()
		{
		}

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="action"></param>
		/// <param name="data"></param>
		public JSONAction(string action, object data)
		{
			// Data is typed as object, so after deserialization it holds a Json.NET token rather
			// than a typed object; callers read it back through DeSerialize with two type
			// arguments.
			this.Action = action;
			this.Data = data;
		}
	}

	/// <summary>
	/// JSON response to actions
	/// </summary>
	public class JSONResponse
	{
		/// <summary>
		/// Success flag
		/// </summary>
		public bool Success;
		/// <summary>
		/// Server message (for debugging purposes)
		/// </summary>
		public string ServerData;
		/// <summary>
		/// Generic return data
		/// </summary>
		public object Data;

		/// <summary>
		/// Constructor
		/// </summary>
		public JSONResponse()
		{
			// The parameterless constructor is the one the deserializer uses, so a response
			// missing its Success field reads as a failure rather than as success.
			this.Success = false;
		}

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="success"></param>
		/// <param name="data"></param>
		public JSONResponse(bool success, object data)
		{
			// No ServerData is set here; it stays null unless assigned afterwards.
			this.Success = success;
			this.Data = data;
		}
	}

	/// <summary>
	/// JSON login object
	/// </summary>
	public class JSONLogin
	{
		/// <summary>
		/// Username
		/// </summary>
		public string Username;
		/// <summary>
		/// Password
		/// </summary>
		public string Password;

		/// <summary>
		/// Constructor
		/// </summary>
		public JSONLogin()
		{

		}

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="username"></param>
		/// <param name="password"></param>
		public JSONLogin(string username, string password)
		{
			// Both values are sent as plain fields of the JSON body, so whatever carries the body
			// decides whether they are protected in transit.
			this.Username = username;
			this.Password = password;
		}
	}

	/// <summary>
	/// JSON version object
	/// </summary>
	public class JSONVersion
	{
		/// <summary>
		/// App name
		/// </summary>
		public string AppName;
		/// <summary>
		/// App version
		/// </summary>
		public string AppVersion;

		/// <summary>
		/// Constructor
		/// </summary>
		public JSONVersion()
		{
		}

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="appname"></param>
		/// <param name="appversion"></param>
		public JSONVersion(string appname, string appversion)
		{
			// The field names become the JSON property names, so renaming AppName or AppVersion
			// changes the message the server receives.
			this.AppName = appname;
			this.AppVersion = appversion;
		}
	}

	/// <summary>
	/// JSON version response object
	/// </summary>
	public class JSONVersionResponse
	{
		/// <summary>
		/// Update URL
		/// </summary>
		public string URL;
		/// <summary>
		/// Start parameters
		/// </summary>
		public string StartParameters;

		/// <summary>
		/// Constructor
		/// </summary>
		public JSONVersionResponse()
		{

		}

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="url"></param>
		/// <param name="start"></param>
		public JSONVersionResponse(string url, string start)
		{
			// The URL and start parameters are stored exactly as given, with no check on either.
			this.URL = url;
			this.StartParameters = start;
		}
	}

	/// <summary>
	/// JSON userinfo object
	/// </summary>
	public class JSONUserinfo
	{
		/// <summary>
		/// Firstname
		/// </summary>
		public string Firstname;
		/// <summary>
		/// Lastname
		/// </summary>
		public string Lastname;
		/// <summary>
		/// Interviewer number
		/// </summary>
		public long Interviewernumber;

		/// <summary>
		/// Constructor
		/// </summary>
		public JSONUserinfo()
		{

		}

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="interviewernumber"></param>
		/// <param name="firstname"></param>
		/// <param name="lastname"></param>
		public JSONUserinfo(long interviewernumber, string firstname, string lastname)
		{
			// The constructor takes the interviewer number first, while the fields are declared
			// with the names first; callers must follow the parameter order.
			this.Firstname = firstname;
			this.Lastname = lastname;
			this.Interviewernumber = interviewernumber;
		}
	}

	/// <summary>
	/// JSON userstatus object
	/// </summary>
	public class JSONUserStatus
	{
		/// <summary>
		/// RunningSurvey
		/// </summary>
		public string RunningSurvey;
		/// <summary>
		/// RunningSurveyTitle
		/// </summary>
		public string RunningSurveyTitle;
		/// <summary>
		/// InstructionsRead
		/// </summary>
		public bool InstructionsRead;
		/// <summary>
		/// ContractReturned
		/// </summary>
		public bool ContractReturned;
		/// <summary>
		/// EnoughTested
		/// </summary>
		public bool EnoughTested;
		/// <summary>
		/// TestsRemaining
		/// </summary>
		public int TestsRemaining;
		/// <summary>
		/// CATIServer
		/// </summary>
		public string CATIServer;
		/// <summary>
		/// CATIServerProtocol
		/// </summary>
		public string CATIServerProtocol;

		/// <summary>
		/// Constructor
		/// </summary>
		public JSONUserStatus()
		{
		}
	}
}
