/*
 * Describes one HTTP request as plain data: scheme, host, port, path, method, timeout, query
 * pairs, headers, and a body with its content type. The parameterless constructor seeds the server
 * address from UrlHelper, and the Uri overload replaces that address with the Uri's parts. The two
 * subclasses also fill the body, one as JSON and one as a form-encoded string.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Net;
using System.Text;

namespace Raldalin.RetailPos.Interface
{
    public class RequestSetting
    {
        /// <summary>
        /// Defaults to GET with an empty path and body. The list and dictionary are created here
        /// because their setters are private, so callers can only add to them.
        /// </summary>
        public RequestSetting()
        {
            this.Schema = UrlHelper.UrlSchema;
            this.Host = UrlHelper.UrlApiServer;
            this.Port = UrlHelper.UrlPort;
            this.Timeout = 600000;
            this.Method = "GET";
            this.Path = string.Empty;
            this.UriParameters = new List<KeyValuePair<string, string>>();
            this.Headers = new Dictionary<HttpRequestHeader, string>();
            this.Content = string.Empty;
            this.ContentType = string.Empty;
        }

        public RequestSetting(Uri uri):this()
        {
            this.Schema = uri.Scheme;
            this.Host = uri.Host;
            this.Port = uri.Port;
            this.Path = uri.PathAndQuery;
        }

        public string Schema { get; set; }

        public string Host { get; set; }

        public int Port { get; set; }

        public int Timeout { get; set; }

        public string Method { get; set; }

        public string Path { get; set; }

        public List<KeyValuePair<string, string>> UriParameters { get;private set; }

        public Dictionary<HttpRequestHeader, string> Headers { get; private set; } 

        public string Content { get; set; }

        public string ContentType { get; set; }

        /// <summary>
        /// Appends rather than replaces, so repeated calls or repeated keys accumulate in order. A
        /// null argument adds nothing, and returning this allows chaining.
        /// </summary>
        public RequestSetting SetUriParameters(IDictionary<string, string> uriParameters)
        {
            if (uriParameters != null)
            {
                foreach (var item in uriParameters)
                {
                    this.UriParameters.Add(new KeyValuePair<string, string>(item.Key,item.Value));
                }
            }
            return this;
        }
        public RequestSetting SetUriParameters(KeyValuePair<string,string>[] uriParameters)
        {
            if (uriParameters != null)
            {
                foreach (var item in uriParameters)
                {
                    this.UriParameters.Add(new KeyValuePair<string, string>(item.Key, item.Value));
                }
            }
            return this;
        }
    }

    public class RequestSettingWithJsonContent<TParameter> : RequestSetting
    {
        /// <summary>
        /// Implicitly runs the base parameterless constructor, so the address comes from the
        /// UrlHelper defaults. Null properties of the parameter are left out of the JSON body.
        /// </summary>
        public RequestSettingWithJsonContent(TParameter parameter)            
        {
            if (parameter == null) throw new ArgumentNullException("请求参数不能为空！");

            this.Content = JsonHelper.ToJson(parameter,new JsonSerializerSettings {NullValueHandling = NullValueHandling.Ignore });
            this.ContentType = "application/json; charset=utf-8";
        }
        public RequestSettingWithJsonContent(TParameter parameter,Uri uri):base(uri)
        {
            if (parameter == null) throw new ArgumentNullException("请求参数不能为空！");

            this.Content = JsonHelper.ToJson(parameter, new JsonSerializerSettings { NullValueHandling = NullValueHandling.Ignore });
            this.ContentType = "application/json; charset=utf-8";
        }
    }

    public class RequestSettingWithTextContent:RequestSetting
    {
         /// <summary>
         /// A null or empty dictionary throws, so a form body always has at least one pair.
         /// </summary>
         public RequestSettingWithTextContent(IDictionary<string, object> parameter)            
         {
            if (parameter == null || parameter.Count==0)
            {
                throw new ArgumentNullException("请求参数不能为空！");
            }
            this.ContentType = "application/x-www-form-urlencoded";
            this.Content = GetParamStringJoinByAnd(parameter);
         }

         public RequestSettingWithTextContent(IDictionary<string, object> parameter,Uri uri):base(uri)
         {
             if (parameter == null || parameter.Count == 0)
             {
                 throw new ArgumentNullException("请求参数不能为空！");
             }
             this.ContentType = "application/x-www-form-urlencoded";
             this.Content = GetParamStringJoinByAnd(parameter);
         }

         /// <summary>
         /// Joins URL-encoded key=value pairs with &amp; in the dictionary's enumeration order. A
         /// null value becomes an empty string, so {"a":"1 2","b":null} produces "a=1+2&amp;b=".
         /// </summary>
         private string GetParamStringJoinByAnd(IDictionary<string, object> parameter)
         {
             StringBuilder sb = new StringBuilder();
             int i = 0;
             foreach (string key in parameter.Keys)
             {
                 if (i > 0)
                 {
                     sb.AppendFormat("&{0}={1}", WebUtility.UrlEncode(key), WebUtility.UrlEncode(Convert.ToString(parameter[key])));
                 }
                 else
                 {
                     sb.AppendFormat("{0}={1}", WebUtility.UrlEncode(key), WebUtility.UrlEncode(Convert.ToString(parameter[key])));
                 }
                 i++;
             }
             return sb.ToString();
         }
    }
}
