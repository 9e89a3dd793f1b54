/*
 * Prints WPF flow documents to a print queue fixed at construction. Print sizes the document to
 * that queue's printable area and prints at once, while PrintA defers printing to the current
 * thread's dispatcher without resizing the document.
 */
using System;

using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Threading;
using System.Printing;

namespace Raldalin.RetailPos.Interface
{
    public class FlowDocumentPrinter
    {
        #region Member Variables

        private PrintQueue currentQueue;
        #endregion Member Variables
        #region Constructor

        public delegate void DoPrintMethod(PrintDialog pdlg, DocumentPaginator paginator);
        private static void DoPrint(PrintDialog pdlg, DocumentPaginator paginator)
        {
            pdlg.PrintDocument(paginator, "Order Document");
        }
        public FlowDocumentPrinter(PrintQueue printQueue)
        {
            if (printQueue == null)
                throw new ArgumentNullException("请检查打印服务配置是否正确！");

            this.currentQueue = printQueue;

        }
        #endregion Constructor

        #region Public Interface
        public void Print(FlowDocument doc, string docTitle = "RALDALIN POS Printer Document")
        {
            if (doc == null)
                return;

            PrintDialog dlg = new PrintDialog();

            dlg.PrintQueue = currentQueue;

            // Width and height are read only after the queue is assigned, so the layout matches
            // the printable area of that queue.
            doc.PageWidth = dlg.PrintableAreaWidth;
            doc.MaxPageHeight = dlg.PrintableAreaHeight;

            DocumentPaginator paginator = ((IDocumentPaginatorSource)doc).DocumentPaginator;

            // Pagination is completed here so the page count is known before printing starts.
            paginator.ComputePageCount();

            FlowDocument[] docs = new FlowDocument[paginator.PageCount];

            dlg.PrintDocument(paginator, docTitle);

        }

        public void PrintA(FlowDocument doc)
        {
            PrintDialog dlg = new PrintDialog();
            dlg.PrintQueue = currentQueue;

            // At ApplicationIdle priority DoPrint runs only after pending work on this dispatcher,
            // so the method returns before anything prints and the job title is the fixed one in
            // DoPrint; doc must not be null because its paginator is read immediately.
            Dispatcher.CurrentDispatcher.BeginInvoke(new DoPrintMethod(DoPrint), DispatcherPriority.ApplicationIdle, dlg, ((IDocumentPaginatorSource)doc).DocumentPaginator);
        }

        #endregion Public Interface
    }
}
