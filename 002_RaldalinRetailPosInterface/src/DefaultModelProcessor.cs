/*
 * Expands binding templates by replacing each ##name## or ##name:format## token in a string with a
 * value looked up through the injected property collection, and resolves item lists for a wrapped
 * binding name; all lookup and formatting is delegated to that collection.
 */
using System;
using System.Text.RegularExpressions;
using System.Collections;
using System.Linq;

namespace Raldalin.RetailPos.Interface
{
	public class DefaultModelProcessor : IModelProcessor
	{
		IModelPropertyCollection propertyCollection;
		public DefaultModelProcessor( IModelPropertyCollection propertyCollection)
		{
			this.propertyCollection = propertyCollection;
		}
		
		public virtual string GetBindingValue(string binding, object model)
		{
			
			// The lazy pattern stops at the nearest closing marker, so "##A##-##B##" yields two
			// tokens rather than one spanning both.
			return Regex.Replace(binding, "##.*?##",
				o => {
					string bindingText = o.Value.Substring(2, o.Value.Length - 4);
					string formatText = string.Empty;
					if (bindingText.Any(p => p == ':'))
					{
						string[] bindingTexts = bindingText.Split(":".ToArray(), StringSplitOptions.None);
						bindingText = bindingTexts[0];
						formatText = bindingTexts[1];
					}
				   return GetModelValue(model, bindingText, formatText);
				});	
		}
		
		public virtual IEnumerable GetItems(string binding, object model)
		{
			string bindingText = binding.Substring(2, binding.Length - 4);
			
			return propertyCollection.GetItems(bindingText, model);
		}
		
		public virtual string GetModelValue(object model, string bindingText, string formatText)
		{
			return propertyCollection.GetModelValue(model, bindingText, formatText);
		}
	}
}
