/*
 * Sends named actions to the configured web server and reads back JSON replies, keeping one cookie
 * container across calls so the server session carries from one request to the next. Each send
 * wraps the action and data in a JSONAction, serializes it, posts it as the single form field
 * "JSON", stores the returned cookies, then deserializes the reply. Any serializer failure or
 * exception yields false. TestConnection sends "TEST" and treats the connection as working only if
 * the reply reports success with "MOIN" as its data.
 */
using System;
using System.Net;
using CATI_Home.Common;

namespace CATI_Home
{
    public class WebClientActions
    {
        /// <summary>
        /// Null until an upload completes, and after that every new client is built around it.
        /// </summary>
        CookieContainer cookies;

        private FoxWebclient NewWebClient()
        {
            FoxWebclient client;
            if (cookies == null)
                client = new FoxWebclient();
            else
                client = new FoxWebclient(cookies);
            client.Headers["User-Agent"] = "zaltemex alletia CATI@Home 0.9c";
            client.BaseAddress = Properties.Settings.Default.WebServer;
            if (cookies != null)
                client.CookieContainer = cookies;
            return client;
        }

        public bool SendGetJSON(string Action, object data, out JSONResponse Response)
        {
            Response = null;
            try
            {
                FoxWebclient client;
                JSONAction action = new JSONAction(Action, data);
                string s_struct = "";
                if (Serializer.Serialize(action, out s_struct) == false)
                    return false;
                client = NewWebClient();
                client.Headers[HttpRequestHeader.ContentType] = "application/x-www-form-urlencoded";
                // Posts to the base address itself; escaping the JSON keeps characters such as &
                // and = from breaking the form body.
                s_struct = client.UploadString(Properties.Settings.Default.WebServer, "JSON=" + Uri.EscapeDataString(s_struct));
                // Cookies are saved before parsing, so they are kept even when the reply cannot be
                // deserialized.
                cookies = client.CookieContainer;
                if (!Serializer.DeSerialize<JSONResponse>(s_struct, out Response))
                    return false;
                return true;
            }
            catch (Exception)
            {
            }
            return false;
        }

        public bool SendGetJSON<T>(string Action, object data, out JSONResponse Response, out T UserResponse)
        {
            Response = null;
            UserResponse = default(T);
            try
            {
                FoxWebclient client;
                JSONAction action = new JSONAction(Action, data);
                string s_struct = "";
                if (Serializer.Serialize(action, out s_struct) == false)
                    return false;
                client = NewWebClient();
                client.Headers[HttpRequestHeader.ContentType] = "application/x-www-form-urlencoded";
                s_struct = client.UploadString(Properties.Settings.Default.WebServer, "JSON=" + Uri.EscapeDataString(s_struct));
                cookies = client.CookieContainer;
                // Reads both the common reply envelope and the caller's typed payload from the
                // same reply string.
                if (!Serializer.DeSerialize<JSONResponse,T>(s_struct, out Response, out UserResponse))
                    return false;
                return true;
            }
            catch (Exception)
            {
            }
            return false;
        }

        public bool TestConnection()
        {
            try
            {
                JSONResponse Response;

                if (!SendGetJSON("TEST", null, out Response))
                    return false;

                // A null Response would throw here and end in the catch, which returns false.
                if (Response.Success && Response.ServerData == "MOIN")
                    return true;
                return false;
            }
            catch (Exception)
            {
            }
            return false;
        }
    }
}
