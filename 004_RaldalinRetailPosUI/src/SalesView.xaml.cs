/*
 * Shows the shopping guides in SalesPanel, rebuilt from the shopping guide service each time the
 * view loads. On success, a shared NoSalesItem comes first, followed by one SalesItem per returned
 * entry. A null or failed response shows a request-failed notice and leaves the panel as it was.
 * Close and Esc navigate to PayNullView, and Unloaded calls ErpEventCenter.ReloadShopCart(true).
 */
using Raldalin.RetailPos.Common;
using Raldalin.RetailPos.Interface;
using static Raldalin.RetailPos.Interface.Api;
using System;
using System.Diagnostics;

namespace Raldalin.RetailPos.UI
{
    /// <summary>
    /// 导购员界面
    /// </summary>
    public partial class SalesView
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public SalesView()
        {
            InitializeComponent();

            Loaded += (s, e) =>
            {
                GetData();

                IsAlive = true;
            };

            Unloaded += (s, e) =>
            {
                IsAlive = false;

                ErpEventCenter.ReloadShopCart(true);
            };

            KeyEventCenter.EscPressed += (s, e) =>
            {
                // The Esc subscription outlives the view; IsAlive keeps a hidden instance from
                // navigating.
                if (IsAlive == false) return;

                this.Close_Click(null, null);
            };
        }

        private bool IsAlive { get; set; }

        #region Event

        private void Close_Click(object sender, EventArgs e)
        {
            NavService.NavigateToPage<PayNullView>();
        }

        #endregion

        #region Static

        /// <summary>
        /// 展示数据
        /// </summary>
        private void GetData()
        {
            var shopGuidelist = Api.ShoppingGuideService.GetShoppingGuideList();

            if (shopGuidelist != null && shopGuidelist.Successed)
            {
                // Clearing first detaches the reused noSales instance, so adding it again does not
                // give it a second parent.
                this.SalesPanel.Children.Clear();

                this.SalesPanel.Children.Add(noSales);
                foreach (var item in shopGuidelist.Data)
                {
                    var sales = new SalesItem(item);

                    this.SalesPanel.Children.Add(sales);
                }
            }
            else
            {
                MessageCenter.ShowMessage(NoticeDatas.TipRequestFail);
            }
        }

        public static object[] GetViews()
        {
            return new object[]
            {
                new RegionView<PayLayout>("PayRegion", "PayLayout"),//底部             
                CurrentView()
            };
        }

        public static object CurrentView()
        {
            // GetFrame(1) is the method that called CurrentView; the name of its reflected type
            // becomes the region view name, e.g. "SalesView" when reached through GetViews.
            var method = new StackTrace().GetFrame(1).GetMethod();//采用StackTrace类获取调用方法

            return new RegionView<SalesView>("PayContent", method.ReflectedType.Name);
        }
        #endregion
        /// <summary>
        /// A single instance is kept for the life of the view and added again on every reload.
        /// </summary>
        NoSalesItem noSales = new NoSalesItem();
    }
}
