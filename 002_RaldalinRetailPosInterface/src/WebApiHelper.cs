/*
 * Sends HTTP requests to the API with a bearer token and returns the response body as text,
 * logging the URL, the payload and the response. PostRequest writes a JSON body and returns the
 * exception message as its result when anything fails. The GetResponseData overloads both funnel
 * into PostRequest: one serializes a model with Json.NET, and the other sends a string as is.
 * GetRequest does the same for GET but lets exceptions reach the caller. Both read the token at
 * call time and set the Authorization header through SetHeaderValue.
 */
using Newtonsoft.Json;
using System;
using System.Net;
using System.Reflection;
using System.Text;

namespace Raldalin.RetailPos.Interface
{
    public class WebApiHelper
    {
        /// <summary>
        /// Post方式请求
        /// </summary>
        /// <param name="url">url</param>
        /// <param name="jsonData">jsonData</param>
        /// <returns></returns>
        public static string PostRequest(string url, string jsonData)
        {
            var json = string.Empty;
            LogHelper.Log(url + jsonData);
            try
            {
                var httpWebRequest = (HttpWebRequest)WebRequest.Create(new Uri(url));
                // Headers and content type are set before GetRequestStream, since HttpWebRequest
                // rejects changes to them once the body stream is opened.
                SetHeaderValue(httpWebRequest.Headers, "Authorization", "Bearer " + Api.LoginService.Token);

                httpWebRequest.Method = "POST";
                httpWebRequest.ContentType = "application/json";
                using (var streamWriter = new System.IO.StreamWriter(httpWebRequest.GetRequestStream()))
                {
                    streamWriter.Write(jsonData);
                    streamWriter.Flush();
                }
                using (var httpResponse = (HttpWebResponse)httpWebRequest.GetResponse())
                {
                    using (var streamReader = new System.IO.StreamReader(httpResponse.GetResponseStream(), Encoding.UTF8))
                    {
                        json = streamReader.ReadToEnd();
                    }
                }

            }
            catch (Exception ex)
            {
                // On failure the message text is returned in place of a body, so callers receive a
                // string in both cases, and no response is logged.
                return ex.Message;
            }
            LogHelper.Log(json);
            return json;
        }

        public static string GetResponseData(object model, string url)
        {
            var jsonData = JsonConvert.SerializeObject(model);

            return PostRequest(url, jsonData);
        }

        public static string GetResponseData(string code, string url)
        {
            // The string is posted as is, without JSON serialization, while the content type still
            // says application/json.
            return PostRequest(url, code);
        }

        /// <summary>
        /// Get方式请求
        /// </summary>
        /// <param name="url">url</param>
        /// <returns></returns>
        public static string GetRequest(string url)
        {
            LogHelper.Log(url);
            var json = string.Empty;
            var httpWebRequest = (HttpWebRequest)WebRequest.Create(url);
            httpWebRequest.Method = "GET";
            httpWebRequest.ContentType = "text/html;charset=UTF-8";
            SetHeaderValue(httpWebRequest.Headers, "Authorization", "Bearer " + Api.LoginService.Token);
            using (var httpResponse = (HttpWebResponse)httpWebRequest.GetResponse())
            {
                using (var streamReader = new System.IO.StreamReader(httpResponse.GetResponseStream(), Encoding.UTF8))
                {
                    json = streamReader.ReadToEnd();
                }
            }
            LogHelper.Log(json);
            return json;
        }

        /// <summary>
        /// 防止HTTP80异常
        /// </summary>
        /// <param name="header">header</param>
        /// <param name="name">name</param>
        /// <param name="value">value</param>
        public static void SetHeaderValue(WebHeaderCollection header, string name, string value)
        {
            // Writes through the collection's non-public inner NameValueCollection, which skips
            // the public header checks; when the runtime has no such property, the header is
            // silently left unset.
            var property = typeof(WebHeaderCollection).GetProperty("InnerCollection",
            BindingFlags.Instance | BindingFlags.NonPublic);
            if (property != null)
            {
                var collection = property.GetValue(header, null) as System.Collections.Specialized.NameValueCollection;
                collection[name] = value;
            }
        }
    }
}
