using System.Windows.Documents;

namespace Raldalin.RetailPos.Interface
{
    /// <summary>
    /// 整单打印渲染器
    /// Fills the full-page order document (Settings\OrderDocument.xaml) with a sale order: the
    /// document's own {Binding} expressions read the order through its DataContext.
    /// </summary>
    public class OrderDocumentRenderer
    {
        public void Render(FlowDocument doc, object data)
        {
            if (doc != null) doc.DataContext = data;
        }
    }
}
