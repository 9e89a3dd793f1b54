/*
 * WPF user control for one row of a ranking display, exposing four bindable values: a sequence
 * number, a title, a quantity and a percentage. Each value is a static registered dependency
 * property paired with a CLR wrapper that reads and writes through GetValue and SetValue, so code,
 * styles and bindings all see the same stored value.
 */
using System.Windows;
using System.Windows.Controls;

namespace Raldalin.RetailPos.UI
{
    /// <summary>
    /// AnalyzeRankTabItem.xaml 的交互逻辑
    /// </summary>
    public partial class AnalyzeRankTabItem : UserControl
    {
        /// <summary>
        /// Defaults to 0 until a value is set or bound.
        /// </summary>
        public static DependencyProperty SnProperty = DependencyProperty.Register("Sn", typeof(int), typeof(AnalyzeRankTabItem),
            new PropertyMetadata(0));

        /// <summary>
        /// XAML bindings call GetValue and SetValue directly rather than this wrapper, so logic
        /// added here would not run for bound values.
        /// </summary>
        public int Sn
        {
            get { return (int)GetValue(SnProperty); }
            set { SetValue(SnProperty, value); }
        }

        /// <summary>
        /// Same name as AnalyzeRankHead's Title, which is allowed because the owner type differs.
        /// </summary>
        public static DependencyProperty TitleProperty = DependencyProperty.Register("Title", typeof(string), typeof(AnalyzeRankTabItem),
          new PropertyMetadata("商品名称"));

        public string Title
        {
            get { return (string)GetValue(TitleProperty); }
            set { SetValue(TitleProperty, value); }
        }

        public static DependencyProperty QtyProperty = DependencyProperty.Register("Qty", typeof(int), typeof(AnalyzeRankTabItem),
            new PropertyMetadata(0));

        public int Qty
        {
            get { return (int)GetValue(QtyProperty); }
            set { SetValue(QtyProperty, value); }
        }
        /// <summary>
        /// Typed as int, so only whole numbers are held; a value such as 37.5 cannot be stored as
        /// it is.
        /// </summary>
        public static DependencyProperty PercentProperty = DependencyProperty.Register("Percent", typeof(int), typeof(AnalyzeRankTabItem),
          new PropertyMetadata(0));

        public int Percent
        {
            get { return (int)GetValue(PercentProperty); }
            set { SetValue(PercentProperty, value); }
        }

        public AnalyzeRankTabItem()
        {
            InitializeComponent();
        }
    }
}
