/*
 * Lists the stock-taking details held by the sort service as clickable items in the payment
 * content region and reports the user's choice through multi_CallBack. The list is rebuilt each
 * time the view loads. Picking an item, Close/Cancel, or Esc while loaded all navigate to
 * PayNullView first and then invoke the callback, with either the picked detail or null.
 */
using Raldalin.RetailPos.Common;
using Raldalin.RetailPos.Common.Response;
using Raldalin.RetailPos.Interface;
using Raldalin.RetailPos.Style;
using System;
using System.Windows;
using System.Windows.Controls;

namespace Raldalin.RetailPos.UI
{
    public partial class MultiCodeSelectView
    {
        /// <summary>
        /// True only between Loaded and Unloaded; the Esc handler stays subscribed after unload, so
        /// this flag stops an unloaded instance from acting.
        /// </summary>
        bool IsAlive { get; set; }

        /// <summary>
        /// Receives the picked detail, or null when the view is dismissed without a choice.
        /// </summary>
        internal Action<StockTakingDetail> multi_CallBack;//选择的回调

        public MultiCodeSelectView()
        {
            InitializeComponent();

            Loaded += (s, e) => {
                IsAlive = true;
                GetData();
            };

            Unloaded += (s, e) => {
                IsAlive = false;
            };

            KeyEventCenter.EscPressed += (s, e) =>
            {
                if (!IsAlive) return;
                Cancel_Click(null,null);
            };
        }


        public static object[] GetViews()
        {
            return new object[] { new RegionView<PayLayout>("PayRegion", "PayLayout"), CurrentView() };
        }

        public static object CurrentView()
        {
            return new RegionView<MultiCodeSelectView>("PayContent", typeof(MultiCodeSelectView).Name);
        }


        #region "事件"
        private void Close_Click(object sender, EventArgs e)
        {
            Api.NavService.NavigateToPage<PayNullView>(true);
            this.multi_CallBack?.Invoke(null);
        }

        private void Cancel_Click(object sender, EventArgs e)
        {
            Close_Click(null,null);
        }
        #endregion

        #region "初始化数据"
        /// <summary>
        /// 获取数据
        /// </summary>
        private void GetData()
        {
            // Clearing first stops items from piling up when the view is loaded again.
            CatalogPanel.Children.Clear();         
            
            foreach (StockTakingDetail detail in Api.SortService.ListStockTakingDetails)
            {
                SortCodeItem item = new SortCodeItem() { GoodName = detail.productName, GoodCode= detail.barCode, UnitPrice = detail.sysPrice, Unit= detail.unit, Spec=detail.productSkuName, ProductInfo = detail };
                // Each item carries its detail in ProductInfo, which Add_Click passes to the
                // callback.
                item.AddClick += Add_Click;
                CatalogPanel.Children.Add(item);
            }
        }
        #endregion

        private void Add_Click(object sender, EventArgs e)
        {
            SortCodeItem item = sender as SortCodeItem;
            Api.NavService.NavigateToPage<PayNullView>(true);
            this.multi_CallBack?.Invoke(item.ProductInfo);
        }

    }//class_end
}
