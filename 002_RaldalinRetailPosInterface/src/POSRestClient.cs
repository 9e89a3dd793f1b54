using System;
using System.Collections.Generic;

namespace Raldalin.RetailPos.Interface
{
    /// <summary>
    /// Client for the back-office API. Takes the relative UrlHelper paths ("api/..."), sends
    /// through RestfulClient with the session token, and reads the reply envelope
    /// {successed, code, message, data} as an OperateResult. A new client per call is cheap: the
    /// address and the token are read at each call, so a changed server setting or a fresh login
    /// applies to the next request.
    /// </summary>
    public class POSRestClient
    {
        /// <summary>
        /// GET with the parameters as the query string.
        /// </summary>
        public OperateResult<TResult> Get<TResult>(string apiUrl, Dictionary<string, string> parameters = null)
        {
            var result = CreateClient().Get<OperateResult<TResult>>(GetAbsoluteUrl(apiUrl), ToQuery(parameters));
            return CheckResult(result);
        }

        /// <summary>
        /// POST with the parameter as the JSON body (a bare value such as a long id or "" is sent
        /// as a JSON scalar). A null parameter throws ArgumentNullException before anything is
        /// sent.
        /// </summary>
        public OperateResult<TResult> Post<TParameter, TResult>(string apiUrl, TParameter parameter, Dictionary<string, string> uriParameters = null)
        {
            var result = CreateClient().Post<TParameter, OperateResult<TResult>>(GetAbsoluteUrl(apiUrl), parameter, ToQuery(uriParameters));
            return CheckResult(result);
        }

        /// <summary>
        /// POST with no body, only query parameters.
        /// </summary>
        public OperateResult<TResult> Post<TResult>(string apiUrl, Dictionary<string, string> uriParameters = null)
        {
            var result = CreateClient().Post<OperateResult<TResult>>(GetAbsoluteUrl(apiUrl), ToQuery(uriParameters));
            return CheckResult(result);
        }

        /// <summary>
        /// A relative path is put under UrlSchema://UrlApiServer:UrlPort/ from the settings; an
        /// absolute http or https address is used as it is. For example "api/Users/LoginByAccount"
        /// with http, 127.0.0.1 and 5000 gives "http://127.0.0.1:5000/api/Users/LoginByAccount".
        /// </summary>
        public static string GetAbsoluteUrl(string apiUrl)
        {
            Uri absolute;
            if (!string.IsNullOrWhiteSpace(apiUrl)
                && Uri.TryCreate(apiUrl, UriKind.Absolute, out absolute)
                && (absolute.Scheme == Uri.UriSchemeHttp || absolute.Scheme == Uri.UriSchemeHttps))
            {
                return apiUrl;
            }

            string port = UrlHelper.UrlPort > 0 ? ":" + UrlHelper.UrlPort : string.Empty;
            string server = (UrlHelper.UrlApiServer ?? string.Empty).Trim().TrimEnd('/');
            return string.Format("{0}://{1}{2}/{3}", UrlHelper.UrlSchema, server, port, (apiUrl ?? string.Empty).TrimStart('/'));
        }

        /// <summary>
        /// The token is read at each call; before login (no LoginService yet, or no token) the
        /// request goes without an Authorization header.
        /// </summary>
        private static RestfulClient CreateClient()
        {
            string token = Api.LoginService == null ? null : Api.LoginService.Token;
            return new RestfulClient(false, token);
        }

        /// <summary>
        /// Copies the parameters with null values written as "".
        /// </summary>
        private static Dictionary<string, string> ToQuery(Dictionary<string, string> parameters)
        {
            var query = new Dictionary<string, string>();
            if (parameters != null)
            {
                foreach (var item in parameters)
                {
                    query[item.Key] = item.Value ?? string.Empty;
                }
            }
            return query;
        }

        /// <summary>
        /// An empty reply becomes a failed result, so callers can always read Successed.
        /// </summary>
        private static OperateResult<TResult> CheckResult<TResult>(OperateResult<TResult> result)
        {
            return result ?? OperateResult<TResult>.Fail("服务器未返回数据");
        }
    }
}
