/*
 * Reads print model values by binding: one as text, or a sequence of items.
 */
using System.Collections;

namespace Raldalin.RetailPos.Interface
{
    /// <summary>
    /// 打印模板取值
    /// </summary>
    public interface IModelProcessor
    {
        string GetBindingValue(string binding, object model);
        IEnumerable GetItems(string binding, object model);
    }
}
