/*
 * Edits the store's setting for selling into negative stock. On load it fetches the parameter
 * list, keeps the matching parameter and ticks the checkbox when its value is "1". Enter writes
 * "1" or "0" back into that same object and sends it as a one-item update, then returns to the
 * shop page. Esc and Cancel leave without saving.
 */
using Raldalin.RetailPos.Common;
using Raldalin.RetailPos.Interface;
using static Raldalin.RetailPos.Interface.Api;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace Raldalin.RetailPos.UI
{
    /// <summary>
    /// 库存设置：门店是否允许负库存销售（参数 "1"/"0"）
    /// </summary>
    public partial class ParaNegativeStockView : UserControl
    {
        public ParaNegativeStockView()
        {
            InitializeComponent();
            Loaded += (s, e) =>
            {
                GetData();
                IsAlive = true;
            };
            Unloaded += (s, e) => IsAlive = false;
            // Static event that outlives the view; IsAlive limits Esc to the time it is shown.
            KeyEventCenter.EscPressed += (s, e) =>
            {
                if (!IsAlive) return;
                Cancel_Click(null, null);
            };
        }

        private bool IsAlive { get; set; }

        /// <summary>
        /// 门店的负库存参数，保存时改它的值后发回
        /// </summary>
        private ParametersResponseModel parameter;

        /// <summary>
        /// The regions to fill for this page: the main layout, the header, the navigation bar, and
        /// this view as the main content.
        /// </summary>
        public static object[] GetViews()
        {
            return new object[] {
                new RegionView<MainLayout>("LayoutRegion", "MainLayout"),
                new RegionView<HeadBar>("HeaderRegion", "Header"),
                new RegionView<NavigationBar>("NavigationRegion", "Navigation"),
                CurrentView()};
        }

        public static object CurrentView()
        {
            return new RegionView<ParaNegativeStockView>("MainContent", "ParaNegativeStockView");
        }

        /// <summary>
        /// Runs on every load, so the checkbox always reflects the value fetched most recently.
        /// </summary>
        private void GetData()
        {
            var rs = Api.LoginService.GetParameters();
            // On a failed call rs.Data is never read; on success a missing key leaves parameter
            // null, so the caution shows a fixed text instead of the service message.
            parameter = rs.Successed ? rs.Data.FirstOrDefault(p => p.KeyName == EParametersKeyName.IsSaleNegativeStock) : null;
            if (parameter == null)
            {
                MessageCenter.ShowCautionMessage(rs.Successed ? "参数查询失败" : rs.Message);
                return;
            }
            CbNegativeStock.IsChecked = parameter.KeyValue == "1";
        }

        private void Enter_Click(object sender, RoutedEventArgs e)
        {
            // Without a loaded parameter there is nothing to update, so Enter does nothing.
            if (parameter == null) return;
            // The held parameter object itself is changed before sending, so after a failed update
            // it keeps the new value until the next load fetches it again.
            parameter.KeyValue = CbNegativeStock.IsChecked == true ? "1" : "0";
            var rs = Api.LoginService.UpdateParameters(new List<ParametersResponseModel> { parameter });
            if (rs.Successed)
            {
                MessageCenter.ShowMessage(NoticeDatas.TipSaveSucceed);
                NavService.NavigateToPage<ShopView>();
            }
            else
            {
                MessageCenter.ShowCautionMessage(rs.Message);
            }
        }

        private void Cancel_Click(object sender, RoutedEventArgs e)
        {
            NavService.NavigateToPage<ShopView>();
        }
    }
}
