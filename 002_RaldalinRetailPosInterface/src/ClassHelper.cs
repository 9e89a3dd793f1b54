/*
 * Builds a query string from an object's non-null public property values. For example, Id = 5,
 * Name = "a" and a null Code give "?Id=5&Name=a".
 */
using System.Reflection;
using System.Text;

namespace Raldalin.RetailPos.Interface
{
    public class ClassHelper
    {
        public static string GetEntityToPostString(object t)
        {
            var sb = new StringBuilder();
            var type = t.GetType();
            var properties = type.GetProperties();
            for (var i = 0; i < properties.Length; i++)
            {
                if (properties[i].GetValue(t, null) != null)
                {
                    sb.Append($@"{properties[i].Name}={properties[i].GetValue(t, null)}&");
                }
            }
            var str = sb.ToString();
            if (str.Length > 2)
            {
                // Drops the trailing & and prepends ?. When every property is null, the empty
                // string is returned.
                str = "?" + str.Remove(str.Length - 1, 1);
            }
            return str;
        }
    }
}
