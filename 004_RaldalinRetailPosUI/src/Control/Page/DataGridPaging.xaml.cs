/*
 * Pager for the list pages. The owning page calls ResetPage with each reply's page size, page and
 * total, which works out the page count and which directions apply. The Previous and Next handlers
 * raise GridPaging with the page wanted. A click never changes PageIndex itself: the owner queries
 * that page and calls ResetPage again, and that call moves the shown index.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace Raldalin.RetailPos.UI.Control.Page
{
    /// <summary>
    /// 分页：上一页/下一页，翻页时发出 GridPaging（页码从1开始）
    /// </summary>
    public partial class DataGridPaging : UserControl
    {
        public static readonly DependencyProperty PageIndexProperty = DependencyProperty.Register("PageIndex", typeof(int), typeof(DataGridPaging), new PropertyMetadata(1));
        public static readonly DependencyProperty PageCountProperty = DependencyProperty.Register("PageCount", typeof(int), typeof(DataGridPaging), new PropertyMetadata(1));
        public static readonly DependencyProperty HasPreviousProperty = DependencyProperty.Register("HasPrevious", typeof(bool), typeof(DataGridPaging), new PropertyMetadata(false));
        public static readonly DependencyProperty HasNextProperty = DependencyProperty.Register("HasNext", typeof(bool), typeof(DataGridPaging), new PropertyMetadata(false));

        public event GridPagingEventHandler GridPaging;

        /// <summary>
        /// The last page size seen. It stays 10 until a reply gives a positive size, and it is
        /// passed on in every GridPaging event.
        /// </summary>
        private int pageSize = 10;

        public DataGridPaging()
        {
            InitializeComponent();
        }

        public int PageIndex
        {
            get { return (int)GetValue(PageIndexProperty); }
            set { SetValue(PageIndexProperty, value); }
        }

        public int PageCount
        {
            get { return (int)GetValue(PageCountProperty); }
            set { SetValue(PageCountProperty, value); }
        }

        public bool HasPrevious
        {
            get { return (bool)GetValue(HasPreviousProperty); }
            set { SetValue(HasPreviousProperty, value); }
        }

        public bool HasNext
        {
            get { return (bool)GetValue(HasNextProperty); }
            set { SetValue(HasNextProperty, value); }
        }

        /// <summary>
        /// 按查询结果重置分页
        /// </summary>
        public void ResetPage(int size, int index, int total)
        {
            // A size of 0 or less keeps the previous size, so the division below always has a
            // positive divisor.
            pageSize = size > 0 ? size : pageSize;
            // Ceiling division with at least one page. Size 10 and total 25 give (25 + 9) / 10 =
            // 3; a total of 0 gives 1.
            PageCount = Math.Max(1, (total + pageSize - 1) / pageSize);
            // The index is clamped into 1..PageCount. An index of 0 shows page 1; index 5 with 3
            // pages shows page 3.
            PageIndex = Math.Min(Math.Max(1, index), PageCount);
            HasPrevious = PageIndex > 1;
            HasNext = PageIndex < PageCount;
        }

        private void Previous_Click(object sender, RoutedEventArgs e)
        {
            // The event carries the page one below the shown one. The owner's query and its
            // ResetPage call then update PageIndex.
            GridPaging?.Invoke(this, new GridPagingEventArgs(pageSize, PageIndex - 1));
        }

        private void Next_Click(object sender, RoutedEventArgs e)
        {
            GridPaging?.Invoke(this, new GridPagingEventArgs(pageSize, PageIndex + 1));
        }
    }
}
