/*
 * Defines the result envelope returned by API calls: a success flag, code, message, typed data,
 * error data, description and a list of fields to ignore. The static Success and Fail factories
 * fill every property in one expression, with Code defaulting to "Success" or "Fail". The
 * one-argument subclass fixes the error data to object, and the non-generic subclass fixes both
 * data and error data to object. Each subclass re-declares the factories with new so that they
 * return its own type.
 */
using Newtonsoft.Json;

namespace Raldalin.RetailPos.Interface
{
    public class OperateResult : OperateResult<object,object>
    {
        /// <summary>
        /// Hides the inherited factory, so OperateResult.Success(...) yields an OperateResult
        /// instead of an OperateResult&lt;object, object&gt;.
        /// </summary>
        public static new OperateResult Success(string message = null, string code = "Success", object data = null, object errorData = null, string descript = null, string[] ingoreFields = null)
        {
            return new OperateResult
            {
                Successed = true,
                Message = message,
                Code = code,
                Data = data,
                ErrorData = errorData,
                Descript = descript,
                IngoreFields = ingoreFields,
            };
        }
        /// <summary>
        /// Fail takes no ignore-field list, so IngoreFields stays null on every failure result.
        /// </summary>
        public new static OperateResult Fail(string message = null, string code = "Fail", object data = null, object errorData = null, string descript = null)
        {
            return new OperateResult
            {
                Successed = false,
                Message = message,
                Code = code,
                Data = data,
                ErrorData = errorData,
                Descript = descript
            };
        }
    }
    /// <summary>
    /// Fixes only the error data to object while keeping Data strongly typed, e.g.
    /// OperateResult&lt;List&lt;string&gt;&gt;.
    /// </summary>
    public class OperateResult<TData> : OperateResult<TData, object>
    {
        public static new OperateResult<TData> Success(
            string message = null, string code = "Success", TData data = default(TData), object errorData = null, string descript = null, string[] ingoreFields = null)
        {
            return new OperateResult<TData>
            {
                Successed = true,
                Message = message,
                Code = code,
                Data = data,
                ErrorData = errorData,
                Descript = descript,
                IngoreFields = ingoreFields
            };
        }
        public new static OperateResult<TData> Fail(
            string message = null, string code = "Fail", TData data = default(TData), object errorData = null, string descript = null)
        {
            return new OperateResult<TData>
            {
                Successed = false,
                Message = message,
                Code = code,
                Data = data,
                ErrorData = errorData,
                Descript = descript
            };
        }
    }
    public class OperateResult<TData,TErrorData>
    {
        /// <summary>是否成功</summary>
        [JsonProperty("successed")]
        public bool Successed { get; set; }

        /// <summary>代码</summary>
        [JsonProperty("code")]
        public string Code { get; set; }

        /// <summary>消息</summary>
        [JsonProperty("message")]
        public string Message { get; set; }

        /// <summary>数据</summary>
        [JsonProperty("data")]
        public TData Data { get; set; }

        /// <summary>
        /// This property has no JsonProperty attribute, so Json.NET serializes it under the member
        /// name "ErrorData" rather than under a lowercase key like its siblings.
        /// </summary>
        public TErrorData ErrorData { get; set; }

        [JsonProperty("descript")]
        public string Descript { get; set; }

        /// <summary>
        /// Excluded from JSON, so it exists only on the in-memory object.
        /// </summary>
        [JsonIgnore]
        public string[] IngoreFields { get; set; }

        /// <summary>
        /// Omitted arguments leave data and error data at their type defaults, e.g. null for
        /// reference types and 0 for int.
        /// </summary>
        public static OperateResult<TData, TErrorData> Success(
            string message = null, string code = "Success", TData data = default(TData), TErrorData errorData = default(TErrorData), string descript = null, string[] ingoreFields = null)
        {
            return new OperateResult<TData, TErrorData>
                {
                    Successed = true,
                    Message = message,
                    Code = code,
                    Data = data,
                    ErrorData = errorData,
                    Descript = descript,
                    IngoreFields = ingoreFields
                };
        }
        public static OperateResult<TData, TErrorData> Fail(
            string message = null, string code = "Fail", TData data = default(TData), TErrorData errorData = default(TErrorData), string descript = null)
        {
            return new OperateResult<TData, TErrorData>
            {
                Successed = false,
                Message = message,
                Code = code,
                Data = data,
                ErrorData = errorData,
                Descript = descript
            };
        }
    }
}
