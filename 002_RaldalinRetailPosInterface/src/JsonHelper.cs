using Newtonsoft.Json;

namespace Raldalin.RetailPos.Interface
{
    /// <summary>
    /// JSON helper over Newtonsoft.Json, used for request bodies, replies and the payment
    /// terminal's messages.
    /// </summary>
    public static class JsonHelper
    {
        /// <summary>
        /// 对象序列化为JSON
        /// A null settings argument uses Json.NET's defaults, so members whose value is null are
        /// written as null. A null object gives the text "null".
        /// </summary>
        public static string ToJson(object obj, JsonSerializerSettings settings = null)
        {
            return JsonConvert.SerializeObject(obj, settings);
        }

        /// <summary>
        /// JSON反序列化为对象
        /// Null or blank text gives default(T) rather than throwing; malformed JSON throws
        /// JsonReaderException.
        /// </summary>
        public static T ToObject<T>(string json)
        {
            if (string.IsNullOrWhiteSpace(json)) return default(T);

            return JsonConvert.DeserializeObject<T>(json);
        }
    }
}
