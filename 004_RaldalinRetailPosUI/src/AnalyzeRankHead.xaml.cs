/*
 * WPF user control exposing one bindable Title string, stored as a dependency property so XAML can
 * set, style or bind it.
 */
using System.Windows;
using System.Windows.Controls;

namespace Raldalin.RetailPos.UI
{
    /// <summary>
    /// AnalyzeRankHead.xaml 的交互逻辑
    /// </summary>
    public partial class AnalyzeRankHead : UserControl
    {
        public AnalyzeRankHead()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Registered as "Title" with a default string that is used whenever nothing is set locally
        /// or through a binding.
        /// </summary>
        public static DependencyProperty TitleProperty = DependencyProperty.Register("Title", typeof(string), typeof(AnalyzeRankHead),
          new PropertyMetadata("商品名称"));

        public string Title
        {
            get { return (string)GetValue(TitleProperty); }
            set { SetValue(TitleProperty, value); }
        }

    }
}
