using System;
using System.Net;

namespace CATI_Home.Common
{
	/// <summary>
	/// With cookie container
	/// </summary>
	public class FoxWebclient : WebClient
	{
		/// <summary>
		/// cookie container
		/// </summary>
		public CookieContainer CookieContainer;

		/// <summary>
		/// Constructor
		/// </summary>
		public FoxWebclient()
		{
			CookieContainer = new CookieContainer();
		}

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="cookies"></param>
		public FoxWebclient(CookieContainer cookies)
		{
			CookieContainer = cookies;
		}

		/// <summary>
		/// if HttpWebRequest then set cookie container
		/// </summary>
		/// <param name="address"></param>
		/// <returns></returns>
		protected override WebRequest GetWebRequest(Uri address)
		{
			WebRequest r = base.GetWebRequest(address);
			if (r is HttpWebRequest)
			{
				HttpWebRequest request = (HttpWebRequest)r;
				// Both GZip and Deflate are accepted, so compressed responses arrive already
				// unpacked.
				request.AutomaticDecompression = DecompressionMethods.GZip | DecompressionMethods.Deflate;
				// Every request shares the current container, so session cookies set by earlier
				// responses go back to the server.
				request.CookieContainer = CookieContainer;
				return request;
			}
			return r;
		}

		/// <summary>
		/// Response
		/// </summary>
		/// <param name="request"></param>
		/// <returns></returns>
		protected override WebResponse GetWebResponse(WebRequest request)
		{
			WebResponse response = base.GetWebResponse(request);
			String setCookieHeader = response.Headers[HttpResponseHeader.SetCookie];
			if (setCookieHeader != null)
			{
				// Cookies from this response join the earlier ones, so the session cookie stays.
				CookieContainer.SetCookies(request.RequestUri, setCookieHeader);
			}
			return response;
		}
	}
}
