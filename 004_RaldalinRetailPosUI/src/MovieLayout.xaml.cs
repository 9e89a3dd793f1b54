/*
 * Two code-behind classes that only load their XAML: a movie layout and a blank movie layout, the
 * latter being what MovieNullView places in MovieRegion.
 */
using Raldalin.RetailPos.Interface;
using System.Windows.Controls;

namespace Raldalin.RetailPos.UI
{
    /// <summary>
    /// MovieLayout.xaml 的交互逻辑
    /// </summary>
    public partial class MovieLayout : UserControl
    {
        public MovieLayout()
        {
            InitializeComponent();
        }
    }

    /// <summary>
    /// MovieBlankLayout.xaml 的交互逻辑
    /// </summary>
    public partial class MovieBlankLayout : UserControl
    {
        public MovieBlankLayout()
        {
            InitializeComponent();
        }

    }
}
