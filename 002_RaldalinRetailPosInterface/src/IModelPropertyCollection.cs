/*
 * Reads a print model by binding text: item sequences, or one value written with format text.
 */
using System.Collections;

namespace Raldalin.RetailPos.Interface
{
    /// <summary>
    /// 打印模型的属性取值
    /// </summary>
    public interface IModelPropertyCollection
    {
        IEnumerable GetItems(string binding, object model);
        string GetModelValue(object model, string bindingText, string formatText);
    }
}
