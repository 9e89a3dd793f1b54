/*
 * Flattens an object's properties into string dictionaries by reflection. ToASCIIDictionary keys
 * each entry by its JsonProperty name and sorts the keys, while ObjectToMap keys each entry by the
 * property name.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace Raldalin.RetailPos.Interface
{
    public static class DataTypeHelper
    {
        public static Dictionary<string, string> ToASCIIDictionary<T>(this T model)
        {
            var result = new Dictionary<string, string>();
            // Reads the properties of the compile-time type T, not of the runtime object, so a
            // model passed as object yields no entries.
            var properties = typeof(T).GetProperties();//获取T类型中的所有的属性
            foreach (var p in properties)//遍历每一个属性
            {
                var attr = p.GetCustomAttributes(typeof(JsonPropertyAttribute), false);
                var propertyValue = p.GetValue(model, null);
                //属性类型
                if (p.PropertyType.IsGenericType == false)
                {
                    if (attr.Length > 0)
                    {
                        var key = ((JsonPropertyAttribute)attr[0]).PropertyName;
                        var value = propertyValue == null ? "" : propertyValue.ToString();
                        // Throws if two properties share the same JsonProperty name.
                        result.Add(key, value);
                    }
                }
            }
            // Ordinal comparison sorts by character code, so "Z" comes before "a".
            result = result.OrderBy(s => s.Key, StringComparer.Ordinal)
                .ToDictionary(k => k.Key, v => v.Value);
            return result;
        }

        /// <summary>
        /// 把对象转换为键值对
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public static Dictionary<string, string> ObjectToMap(object obj, bool isIgnoreNull = false)
        {
            Dictionary<String, String> map = new Dictionary<String, String>();
            Type t = obj.GetType();
            PropertyInfo[] pi = t.GetProperties(BindingFlags.Instance | BindingFlags.Public);
            foreach (PropertyInfo p in pi)
            {
                MethodInfo mi = p.GetGetMethod();
                if (mi != null && mi.IsPublic)
                {
                    // With isIgnoreNull false, every public getter gets an entry, null values
                    // included. The getter can be called up to three times per property.
                    if (mi.Invoke(obj, null) != null || !isIgnoreNull)
                    {
                        map.Add(p.Name, mi.Invoke(obj, new Object[] { }) != null ? mi.Invoke(obj, new Object[] { }).ToString() : null);
                    }
                }
            }
            return map;
        }
    }
}
