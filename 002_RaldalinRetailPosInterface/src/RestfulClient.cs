/*
 * Wraps HTTP calls behind typed Get, Post, Put and Delete methods. Each public method follows the
 * same order: it builds a fresh RequestSetting, with a JSON body when a parameter object is given
 * and no body otherwise. LoadDefaultSetting then applies the absolute apiUrl and adds gzip
 * Accept-Encoding, the Authorization header is added when a token is set, and the query pairs are
 * appended. Finally the setting goes to GetResult, which returns the result of either
 * ExecuteWithString or ExecuteWithJsonToObject on a RestRequest. The token is the only state
 * shared across calls, and SetToken can change it.
 */
using System;
using System.Collections.Generic;
using System.Net;
using Newtonsoft.Json;

namespace Raldalin.RetailPos.Interface
{
    public class RestfulClient
    {
        /// <summary>
        /// Fixed per client: true routes results through ExecuteWithString, and false routes them
        /// through ExecuteWithJsonToObject.
        /// </summary>
        bool _resultString;
        string _token;
        public RestfulClient(bool resultString = false,string token=null)
        {
            this._resultString = resultString;
            this._token = token;
        }

        /// <summary>
        /// Affects only requests built after this call, because the header is added while each
        /// setting is being built.
        /// </summary>
        public void SetToken(string token)
        {
            this._token = token;
        }

        public TResult Delete<TParameter, TResult>(string apiUrl, TParameter parameter, Dictionary<string, string> uriParameters = null)
            where TResult : class
        {
            // The JSON constructor throws ArgumentNullException for a null parameter before any
            // request is attempted.
            var setting = this.LoadDefaultSetting(new RequestSettingWithJsonContent<TParameter>(parameter)
            {
                Method = "DELETE"
            },apiUrl);

            // Null means no query parameters are added.
            if (uriParameters == null) 
            {
                uriParameters = new Dictionary<string, string>();
            }

            // A blank or whitespace token sends no Authorization header. Otherwise the header
            // value is the token, sent as given, with "Basic " in front.
            if (!string.IsNullOrWhiteSpace(this._token))
            {
                setting.Headers.Add(HttpRequestHeader.Authorization, string.Format("Basic {0}", _token));
            }

            // Query pairs are appended after the address is set, and any query already in apiUrl
            // stays in Path.
            setting = setting.SetUriParameters(uriParameters);

            return this.GetResult<TResult>(setting);
        }

        public TResult Delete<TResult>(string apiUrl, Dictionary<string,string> parameters=null)
            where TResult : class
        {
            var setting = this.LoadDefaultSetting(new RequestSetting
            {
                Method = "DELETE"
            },apiUrl);

            if (parameters == null)
            {
                parameters = new Dictionary<string, string>();
            }

            if (!string.IsNullOrWhiteSpace(this._token))
            {
                setting.Headers.Add(HttpRequestHeader.Authorization, string.Format("Basic {0}", _token));
            }

            setting = setting.SetUriParameters(parameters);

            return this.GetResult<TResult>(setting);
        }

        public TResult Put<TResult>(string apiUrl, Dictionary<string,string> parameters = null)
            where TResult : class
        {
            var setting = this.LoadDefaultSetting(new RequestSetting
            {
                Method = "PUT"
            },apiUrl);

            if (parameters == null)
            {
                parameters = new Dictionary<string, string>();
            }

            if (!string.IsNullOrWhiteSpace(this._token))
            {
                setting.Headers.Add(HttpRequestHeader.Authorization, string.Format("Basic {0}", _token));
            }

            setting = setting.SetUriParameters(parameters);

            return this.GetResult<TResult>(setting);
        }

        public TResult Put<TParameter, TResult>(string apiUrl, TParameter parameter, Dictionary<string, string> uriParameters = null)
            where TResult : class
        {
            var setting = this.LoadDefaultSetting(new RequestSettingWithJsonContent<TParameter>(parameter)
            {
                Method = "PUT"
            },apiUrl);

            if (uriParameters == null)
            {
                uriParameters = new Dictionary<string, string>();
            }

            if (!string.IsNullOrWhiteSpace(this._token))
            {
                setting.Headers.Add(HttpRequestHeader.Authorization, string.Format("Basic {0}", _token));
            }

            setting = setting.SetUriParameters(uriParameters);

            return this.GetResult<TResult>(setting);
        }

        public TResult Get<TParameter,TResult>(string apiUrl, TParameter parameter, Dictionary<string,string> uriParameters = null)
            where TResult : class
        {
            // Even for GET, the parameter object is serialized into the request body, while
            // uriParameters are kept separately as UriParameters.
            var setting = this.LoadDefaultSetting(new RequestSettingWithJsonContent<TParameter>(parameter)
            {
                Method = "Get"
            },apiUrl);            

            if (uriParameters == null)
            {
                uriParameters = new Dictionary<string, string>();
            }

            if (!string.IsNullOrWhiteSpace(this._token))
            {
                setting.Headers.Add(HttpRequestHeader.Authorization, string.Format("Basic {0}", _token));
            }

            setting = setting.SetUriParameters(uriParameters);

            return this.GetResult<TResult>(setting);           
        }

        /// <summary>
        /// No body is set, so all input travels as UriParameters.
        /// </summary>
        public TResult Get<TResult>(string apiUrl, Dictionary<string, string> parameters = null)
            where TResult : class
        {
            var setting = this.LoadDefaultSetting(new RequestSetting
            {
                Method = "Get"
            },apiUrl);

            if (parameters == null)
            {
                parameters = new Dictionary<string, string>();
            }

            if (!string.IsNullOrWhiteSpace(this._token))
            {
                setting.Headers.Add(HttpRequestHeader.Authorization, string.Format("Basic {0}", _token));
            }

            setting = setting.SetUriParameters(parameters);

            return this.GetResult<TResult>(setting);
        }       

       

        public TResult Post<TParameter, TResult>(string apiUrl, TParameter parameter, Dictionary<string, string> uriParameters = null)
            where TResult : class
        {
            var setting = this.LoadDefaultSetting(new RequestSettingWithJsonContent<TParameter>(parameter)
            {
                Method = "POST"
            },apiUrl);     

            if (uriParameters == null)
            {
                uriParameters = new Dictionary<string, string>();
            }

            if (!string.IsNullOrWhiteSpace(this._token))
            {
                setting.Headers.Add(HttpRequestHeader.Authorization, string.Format("Basic {0}", _token));
            }

            setting = setting.SetUriParameters(uriParameters);

            return this.GetResult<TResult>(setting);
        }
        /// <summary>
        /// A POST with no body, where only the UriParameters and headers carry data.
        /// </summary>
        public TResult Post<TResult>(string apiUrl, Dictionary<string, string> uriParameters = null)
          where TResult : class
        {
            var setting = this.LoadDefaultSetting(new RequestSetting
            {
                Method = "POST"
            }, apiUrl);

            if (uriParameters == null)
            {
                uriParameters = new Dictionary<string, string>();
            }

            if (!string.IsNullOrWhiteSpace(this._token))
            {
                setting.Headers.Add(HttpRequestHeader.Authorization, string.Format("Basic {0}", _token));
            }

            setting = setting.SetUriParameters(uriParameters);

            return this.GetResult<TResult>(setting);
        }
        /// <summary>
        /// The using block disposes the request after the result is read, even when execution
        /// throws. In string mode the value is cast with as, so if the returned value is not a
        /// TResult (e.g. a model class instead of string), the call yields null instead of
        /// throwing.
        /// </summary>
        private TOperateResult GetResult<TOperateResult>(RequestSetting setting)
            where TOperateResult:class
        {
            using (var request = new RestRequest<TOperateResult>(setting))
            {
                if (_resultString)
                {
                    return request.ExecuteWithString() as TOperateResult;
                }
                else
                {
                    return request.ExecuteWithJsonToObject();
                }
            }
        }

        /// <summary>
        /// apiUrl must be absolute, because new Uri throws UriFormatException on a relative string.
        /// A blank apiUrl keeps the UrlHelper defaults with an empty path. Accept-Encoding is added
        /// with Add, which succeeds because every caller passes a fresh setting; a second Add of
        /// the same header would throw.
        /// </summary>
        private RequestSetting LoadDefaultSetting(RequestSetting setting,string apiUrl)        
        {
            if (setting == null) setting = new RequestSetting();

            if (!string.IsNullOrWhiteSpace(apiUrl))
            {
                var uri = new Uri(apiUrl);
                setting.Schema = uri.Scheme;
                setting.Host = uri.Host;
                setting.Port = uri.Port;
                setting.Path = uri.PathAndQuery;
            }
            setting.Headers.Add(HttpRequestHeader.AcceptEncoding, "gzip");

            return setting;

        }
    }
}
