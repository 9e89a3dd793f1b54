/*
 * Hosts voucher selection in the PayContent region, with PayLayout in PayRegion. Close, Enter,
 * Cancel and Esc all navigate back to PayView. Esc acts only while IsAlive shows that the view is
 * loaded. CurrentView names its region view after the type of the method that called it, found
 * through the stack trace.
 */
using Raldalin.RetailPos.Common;
using Raldalin.RetailPos.Interface;
using static Raldalin.RetailPos.Interface.Api;
using System;
using System.Diagnostics;

namespace Raldalin.RetailPos.UI
{
    /// <summary>
    /// 优惠券选择
    /// </summary>
    public partial class VoucherSelectView
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public VoucherSelectView()
        {
            InitializeComponent();

            Loaded += (s, e) =>
            {
                IsAlive = true;
            };

            Unloaded += (s, e) =>
            {
                IsAlive = false;
            };

            KeyEventCenter.EscPressed += (s, e) =>
            {
                // The subscription stays after unloading; IsAlive keeps a hidden instance from
                // navigating.
                if (IsAlive == false) return;

                this.Cancel_Click(null, null);
            };
        }

        private bool IsAlive { get; set; }

        #region Static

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
            // Frame 1 is the caller of CurrentView, so when reached through GetViews the name is
            // "VoucherSelectView".
            var method = new StackTrace().GetFrame(1).GetMethod();//采用StackTrace类获取调用方法

            return new RegionView<VoucherSelectView>("PayContent", method.ReflectedType.Name);
        }
        #endregion

        #region Event

        private void Close_Click(object sender, EventArgs e)
        {
            NavService.NavigateToPage<PayView>();
        }

        private void Enter_Click(object sender, EventArgs e)
        {
            // Confirming and cancelling both go through Close_Click and return to PayView.
            Close_Click(null, null);
        }

        private void Cancel_Click(object sender, EventArgs e)
        {
            Close_Click(null, null);
        }

        private void Up_Click(object sender, EventArgs e)
        {

        }

        private void Down_Click(object sender, EventArgs e)
        {

        }
        #endregion
    }
}
