/*
 * Carries a page size and page index with a routed event, and declares a matching handler delegate
 * for subscribing to grid paging events.
 */
using System.Windows;

namespace Raldalin.RetailPos.UI.Control.Page
{
    public delegate void GridPagingEventHandler(object sender, GridPagingEventArgs e);

    public class GridPagingEventArgs : RoutedEventArgs
    {
        public GridPagingEventArgs(int size, int index)
        {
            PageSize = size;
            PageIndex = index;
        }

        public int PageSize { get; set; }
        public int PageIndex { get; set; }
    }
}
