/*
 * Grid-based loading panel whose title text is replaced only when a non-null title is passed.
 */
using System.Windows.Controls;

namespace Raldalin.RetailPos.UI
{
    /// <summary>
    /// Loading.xaml 的交互逻辑
    /// </summary>
    public partial class Loading : Grid
    {
        public Loading(string title = null)
        {
            InitializeComponent();

            if (title != null)
                loadTitle.Text = title;
        }
    }
}
