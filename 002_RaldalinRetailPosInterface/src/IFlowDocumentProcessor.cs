/*
 * Builds printable WPF flow documents, either from a template through a model processor or from a
 * template file with a renderer.
 */
using System.Windows.Documents;

namespace Raldalin.RetailPos.Interface
{
    /// <summary>
    /// 富文本打印处理
    /// </summary>
    public interface IFlowDocumentProcessor
    {
        FlowDocument CreateDocument(IModelProcessor modelProcessor, Template tpl, object model, string base64string = "");
        /// <summary>
        /// The renderer shown sets the document's DataContext to the model.
        /// </summary>
        FlowDocument LoadDocumentAndRender(string templateFile, object model, OrderDocumentRenderer renderer);
    }
}
