/*
 * Shows one StoreOrderCollectDto held in its Info dependency property. Its Detail_Click handler
 * opens AnalyzeShopDetailView for that record's date.
 */
using Raldalin.RetailPos.Common;
using static Raldalin.RetailPos.Interface.Api;
using Raldalin.RetailPos.Style;
using System.Windows;
using System.Windows.Controls;

namespace Raldalin.RetailPos.UI
{
    /// <summary>
    /// AnalyzeShopTabItem.xaml 的交互逻辑
    /// </summary>
    public partial class AnalyzeShopTabItem : UserControl
    {
        #region 构造
        public AnalyzeShopTabItem()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Chains to the parameterless constructor, so the markup is loaded before Info is
        /// assigned.
        /// </summary>
        public AnalyzeShopTabItem(StoreOrderCollectDto info)
            : this()
        {
            this.Info = info;
        }
        #endregion

        /// <summary>
        /// No default metadata is given, so Info is null until it is set, and Detail_Click depends
        /// on it being set.
        /// </summary>
        public static DependencyProperty InfoProperty = DependencyProperty.Register("Info", typeof(StoreOrderCollectDto), typeof(AnalyzeShopTabItem));
        /// <summary>
        /// 获取或设置 店铺经营数据统计
        /// </summary>
        public StoreOrderCollectDto Info
        {
            get { return (StoreOrderCollectDto)GetValue(InfoProperty); }
            set { SetValue(InfoProperty, value); }
        }

        /// <summary>
        /// 查看详情
        /// </summary>
        private void Detail_Click(object sender, RoutedEventArgs e)
        {
            var view = NavService.NavigateToPage<AnalyzeShopDetailView>();
            // Passes only the calendar day, because .Date drops the time of day: 14:30 on a given
            // day becomes midnight of that same day.
            view.Set(this.Info.Date.Date);
        }
    }
}
