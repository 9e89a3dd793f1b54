using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Text;

namespace Raldalin.RetailPos.Interface
{
    /// <summary>
    /// One HTTP call described by a RequestSetting, sent with HttpWebRequest. The reply is read as
    /// UTF-8 text, unpacked first when the server compressed it with gzip or deflate.
    /// </summary>
    public class RestRequest<T> : IDisposable
    {
        private readonly RequestSetting _setting;
        private HttpWebResponse _response;
        private WebException _error;

        public RestRequest(RequestSetting setting)
        {
            if (setting == null) throw new ArgumentNullException("setting");

            this._setting = setting;
        }

        /// <summary>
        /// The address the request goes to: Schema://Host:Port/Path, then the query string
        /// already in Path, then each UriParameter as an escaped key=value pair, in the order they
        /// were added. A null value is sent as an empty one (key=).
        /// </summary>
        public Uri RequestUri
        {
            get
            {
                string path = _setting.Path ?? string.Empty;
                string query = string.Empty;
                int queryStart = path.IndexOf('?');
                if (queryStart >= 0)
                {
                    query = path.Substring(queryStart + 1);
                    path = path.Substring(0, queryStart);
                }
                if (!path.StartsWith("/")) path = "/" + path;

                var pairs = _setting.UriParameters
                    .Select(p => Uri.EscapeDataString(p.Key ?? string.Empty) + "=" + Uri.EscapeDataString(p.Value ?? string.Empty));
                string parameters = string.Join("&", pairs);
                if (parameters.Length > 0)
                {
                    query = query.Length > 0 ? query + "&" + parameters : parameters;
                }

                // A port of zero or less leaves the scheme's default port.
                string port = _setting.Port > 0 ? ":" + _setting.Port : string.Empty;
                string address = string.Format("{0}://{1}{2}{3}", _setting.Schema, _setting.Host, port, path);
                if (query.Length > 0) address += "?" + query;

                return new Uri(address);
            }
        }

        /// <summary>
        /// Sends the request and returns the reply text. A reply with an error status (4xx, 5xx)
        /// that still carries a body returns that body, so the caller can read the server's own
        /// message; a failure with no reply at all (refused connection, timeout, unknown host)
        /// throws the WebException.
        /// </summary>
        public string ExecuteWithString()
        {
            var request = CreateRequest();
            try
            {
                _response = (HttpWebResponse)request.GetResponse();
            }
            catch (WebException ex)
            {
                _error = ex;
                _response = ex.Response as HttpWebResponse;
                if (_response == null) throw;

                string body = ReadResponse(_response);
                LogHelper.LogError(string.Format("{0} {1} -> {2} {3}", request.Method, request.RequestUri, (int)_response.StatusCode, body));
                if (string.IsNullOrWhiteSpace(body)) throw;
                return body;
            }

            return ReadResponse(_response);
        }

        /// <summary>
        /// Sends the request and deserializes the JSON reply into T. An empty reply gives null
        /// (default of T). When an error status carries a body that is not JSON of that shape,
        /// the original WebException is thrown rather than a parse error.
        /// </summary>
        public T ExecuteWithJsonToObject()
        {
            string text = ExecuteWithString();
            try
            {
                return JsonHelper.ToObject<T>(text);
            }
            catch (Newtonsoft.Json.JsonException)
            {
                if (_error != null) throw _error;
                throw;
            }
        }

        private HttpWebRequest CreateRequest()
        {
            var request = (HttpWebRequest)WebRequest.Create(RequestUri);
            // HttpWebRequest compares the verb as given, and the clients write "Get".
            request.Method = string.IsNullOrWhiteSpace(_setting.Method) ? "GET" : _setting.Method.Trim().ToUpperInvariant();
            request.Timeout = _setting.Timeout;
            request.ReadWriteTimeout = _setting.Timeout;
            request.Accept = "application/json";

            foreach (KeyValuePair<HttpRequestHeader, string> header in _setting.Headers)
            {
                SetHeader(request, header.Key, header.Value);
            }

            if (!string.IsNullOrEmpty(_setting.Content))
            {
                byte[] body = Encoding.UTF8.GetBytes(_setting.Content);
                request.ContentType = string.IsNullOrEmpty(_setting.ContentType) ? "application/json; charset=utf-8" : _setting.ContentType;
                request.ContentLength = body.Length;
                using (Stream stream = request.GetRequestStream())
                {
                    stream.Write(body, 0, body.Length);
                }
            }
            else if (request.Method != "GET" && request.Method != "HEAD")
            {
                // A POST, PUT or DELETE with no body still states its length.
                if (!string.IsNullOrEmpty(_setting.ContentType)) request.ContentType = _setting.ContentType;
                request.ContentLength = 0;
            }

            LogHelper.Log(request.Method + " " + request.RequestUri);
            return request;
        }

        /// <summary>
        /// Headers that WebHeaderCollection refuses to take directly go through their properties.
        /// </summary>
        private static void SetHeader(HttpWebRequest request, HttpRequestHeader header, string value)
        {
            switch (header)
            {
                case HttpRequestHeader.Accept:
                    request.Accept = value;
                    break;
                case HttpRequestHeader.ContentType:
                    request.ContentType = value;
                    break;
                case HttpRequestHeader.UserAgent:
                    request.UserAgent = value;
                    break;
                case HttpRequestHeader.Referer:
                    request.Referer = value;
                    break;
                case HttpRequestHeader.Connection:
                case HttpRequestHeader.ContentLength:
                case HttpRequestHeader.Host:
                case HttpRequestHeader.TransferEncoding:
                case HttpRequestHeader.Expect:
                case HttpRequestHeader.Date:
                case HttpRequestHeader.IfModifiedSince:
                case HttpRequestHeader.Range:
                    // Set by HttpWebRequest itself from the request.
                    break;
                default:
                    request.Headers[header] = value;
                    break;
            }
        }

        private static string ReadResponse(HttpWebResponse response)
        {
            Stream stream = response.GetResponseStream();
            if (stream == null) return string.Empty;

            string encoding = (response.ContentEncoding ?? string.Empty).ToLowerInvariant();
            if (encoding.Contains("gzip"))
            {
                stream = new GZipStream(stream, CompressionMode.Decompress);
            }
            else if (encoding.Contains("deflate"))
            {
                stream = new DeflateStream(stream, CompressionMode.Decompress);
            }

            // JSON replies are UTF-8; the Content-Type charset is not trusted because
            // HttpWebResponse reports ISO-8859-1 when the server names none.
            using (var reader = new StreamReader(stream, Encoding.UTF8))
            {
                return reader.ReadToEnd();
            }
        }

        public void Dispose()
        {
            if (_response != null)
            {
                _response.Close();
                _response = null;
            }
        }
    }
}
