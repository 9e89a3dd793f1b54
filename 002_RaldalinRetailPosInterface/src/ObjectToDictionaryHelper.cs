using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace Raldalin.RetailPos.Interface
{
    /// <summary>
    /// Turns a request model into name/value pairs, which the services then pass to
    /// POSRestClient as query parameters.
    /// </summary>
    public static class ObjectToDictionaryHelper
    {
        /// <summary>
        /// 对象转换为键值对
        /// Keys are the public instance property names of the runtime type, as written in the
        /// model (no JSON renaming); values are the raw property values, null included, so callers
        /// decide how to write them (the services turn null into ""). A dictionary is copied key
        /// by key, and a null object gives an empty dictionary. Also callable as an extension,
        /// for example request.ToDictionary().
        /// </summary>
        public static Dictionary<string, object> ToDictionary(this object obj)
        {
            var result = new Dictionary<string, object>();
            if (obj == null) return result;

            if (obj is IDictionary dictionary)
            {
                foreach (DictionaryEntry entry in dictionary)
                {
                    result[entry.Key.ToString()] = entry.Value;
                }
                return result;
            }

            foreach (PropertyInfo property in obj.GetType().GetProperties(BindingFlags.Instance | BindingFlags.Public))
            {
                // Indexers take arguments and cannot be read as one value.
                if (!property.CanRead || property.GetIndexParameters().Length > 0) continue;

                result[property.Name] = property.GetValue(obj, null);
            }
            return result;
        }
    }
}
