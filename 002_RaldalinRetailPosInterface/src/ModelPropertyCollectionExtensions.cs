/*
 * Turns a bound value into text by applying comma-separated steps in order: standard ToString
 * format strings, or right and left padding steps that pass GB2312 encoding to the padding
 * extensions.
 */
using System;
using System.Linq;
using System.Text;
using Raldalin.RetailPos.Interface.Extensions;

namespace Raldalin.RetailPos.Interface
{
	public static class ModelPropertyCollectionExtensions
	{
		public static string Format(this IModelPropertyCollection _this, dynamic bindingData, string formatText, string defaultFormatText = null)
		{
			string[] steps = formatText.Split(",".ToArray(), StringSplitOptions.RemoveEmptyEntries);
			string str = (!string.IsNullOrEmpty(defaultFormatText)) ? bindingData.ToString(defaultFormatText) : bindingData.ToString();

			// Steps run left to right and a format step replaces the current text, so with
			// "F2,右长度10" the value 3.5 becomes "3.50" and is then padded to 10, while padding
			// placed before a format step is lost.
			foreach (string step in steps)
			{
				if (step.StartsWith("右长度"))
				{
					int length = 0;
					if (int.TryParse(step.Replace("右长度", ""), out length))
					{
						str = str.PadRightEx(length, ' ', Encoding.GetEncoding("gb2312"));
					}
				}
				else if (step.StartsWith("左长度"))
				{
					int length = 0;
					if (int.TryParse(step.Replace("左长度", ""), out length))
					{
						str = str.PadLeftEx(length, ' ', Encoding.GetEncoding("gb2312"));
					}
				}
				else
					str = bindingData.ToString(step);
			}
			return str;
		}
	}
}
