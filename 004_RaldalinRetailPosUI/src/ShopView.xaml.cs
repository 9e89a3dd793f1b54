/*
 * Acts as the shop settings menu. Most click handlers open one settings or device page through
 * NavService. A few act directly: one opens the cash box, one reprints the last sale, and one
 * fetches a shift preview before showing ParaShiftsView. Pressing P inside the view also runs the
 * reprint. Every load calls GoHelper.SetRefresh(true).
 */
using Raldalin.RetailPos.Interface;
using static Raldalin.RetailPos.Interface.Api;
using System;
using System.Diagnostics;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Raldalin.RetailPos.UI
{
    /// <summary>
    /// 店铺管理界面
    /// </summary>
    public partial class ShopView : UserControl
    {
        #region 构造
        public ShopView()
        {
            InitializeComponent();
            // SetRefresh(true) runs on every Loaded, so the flag is set again each time this menu
            // is shown.
            this.Loaded += (s, e) =>
            {
                GoHelper.SetRefresh(true);
            };
        }
        #endregion
        /// <summary>
        /// Returns the layout, header and navigation bar regions plus this view in the main content
        /// region.
        /// </summary>
        public static object[] GetViews()
        {
            object[] objs = { new RegionView<MainLayout>("LayoutRegion", "MainLayout"),
                              new RegionView<HeadBar>("HeaderRegion", "Header"),
                              new RegionView<NavigationBar>("NavigationRegion", "Navigation"),
                             CurrentView() };
            return objs;
        }

        /// <summary>
        /// 当前跳转页面构造
        /// </summary>
        public static object CurrentView()
        {
            // Frame 1 is the caller; from GetViews it yields the name ShopView for the content
            // region view.
            MethodBase method = new StackTrace().GetFrame(1).GetMethod();
            return new RegionView<ShopView>("MainContent", method.ReflectedType.Name);
        }
        #region 跳转         

        #region 第1行
        /// <summary>
        /// 班次管理
        /// </summary> 
        private void Shift_Click(object sender, EventArgs e)
        {
            // The preview call decides whether the shift page opens: a null or failed response
            // shows a message asking the user to sign in first, and the page stays on this menu.
            var response = Api.AnalyzeService.GetShiftsFlowingPreview();
            if (response != null && response.Successed)
            {
                // NavigateToPage returns the new page instance, which then receives the preview
                // data through Set after navigation.
                ParaShiftsView paraShiftsView = NavService.NavigateToPage<ParaShiftsView>();
                paraShiftsView.Set(response.Data);
            }
            else
            {
                MessageCenter.ShowCautionMessage("请先签到！");
            }
        }

        private void ShiftSet_Click(object sender, EventArgs e)
        {
            NavService.NavigateToPage<ParaShiftSetView>();
        }


        //小票重打
        private void Reprint_Click(object sender, EventArgs e)
        {
            try
            {
                // Fetches the most recent sale order, marks it with IsRePrintOrder before it is
                // printed with the OrderTemplate.xml template, and uses an order property
                // collection for the report parameters. Exceptions from the fetch or the printer
                // end in the catch below, which shows the exception message.
                var result = Api.OrderService.GetLastSaleOrder();
                if (result != null && result.Successed)
                {
                    result.Data.IsRePrintOrder = true;
                    IModelPropertyCollection reportParameters = new OrderPropertyCollection();
                    Api.PrinterSettingsService.Print(reportParameters, result.Data, "OrderTemplate.xml");
                }
                else
                {
                    MessageCenter.ShowCautionMessage("获取订单失败");
                    return;
                }
            }
            catch (Exception ex)
            {
                MessageCenter.ShowCautionMessage("打印异常" + ex.Message);
            }
        }

        private void Voice_Click(object sender, EventArgs e)
        {

            NavService.NavigateToPage<ParaVoiceView>();
        }


        #endregion
        #region 第二行

        private void Seat_Click(object sender, EventArgs e)
        {
            NavService.NavigateToPage<SeatView>();
        }

        private void Sort_Click(object sender, EventArgs e)
        {
            NavService.NavigateToPage<SortView>();
        }

        private void Account_Click(object sender, EventArgs e)
        {
            NavService.NavigateToPage<AccountView>();
        }

        private void StandbyFund_Click(object sender, EventArgs e)
        {
            // The standby fund entry opens ParaSignInView, where the cash amount for a shift is
            // entered and a shift record is created.
            NavService.NavigateToPage<ParaSignInView>();
        }
        private void Hotkey_Click(object sender, EventArgs e)
        {
            NavService.NavigateToPage<ParaHotkeyView>();
        }
        #endregion
        #region 第三行
        //会员设备
        private void MemberDev_Click(object sender, EventArgs e)
        {
        }
        //重量设备
        private void WeightDev_Click(object sender, EventArgs e)
        {
            NavService.NavigateToPage<ParaWeightDevView>();
        }

        //收款终端
        private void PosDev_Click(object sender, EventArgs e)
        {
            NavService.NavigateToPage<ParaPosDevView>();
        }

        private void Receipt_Click(object sender, EventArgs e)
        {
            NavService.NavigateToPage<ParaReceiptDevView>();
        }
        //标签打印机
        private void Label_Click(object sender, EventArgs e)
        {
            NavService.NavigateToPage<ParaLabelDevView>();
        }
        #endregion
        #region 第四行
        private void CashBox_Click(object sender, EventArgs e)
        {
            try
            {

                // Any exception from opening the cash box is shown to the user as a caution
                // message and goes no further.
                Api.PrinterSettingsService.OpenCashBox();
            }
            catch(Exception ex)
            {
                MessageCenter.ShowCautionMessage(ex.Message);
            }
        }
        private void Ad_Click(object sender, EventArgs e)
        {
            NavService.NavigateToPage<ParaAdView>();
        }

        private void Store_Click(object sender, EventArgs e)
        {
            NavService.NavigateToPage<ParaNegativeStockView>();
        }
        #endregion

        #region 第五行

        //门店信息
        private void StoreInfo_Click(object sender, EventArgs e)
        {
            NavService.NavigateToPage<ParaShopInfoView>();
        }

        //注册信息
        private void Reg_Click(object sender, EventArgs e)
        {
            NavService.NavigateToPage<ParaRegInfoView>();

        }

        //系统信息
        private void System_Click(object sender, EventArgs e)
        {
            NavService.NavigateToPage<ParaShopInfoView>();

        }

        private void User_Click(object sender, EventArgs e)
        {
            NavService.NavigateToPage<ParaUserView>();
        }

        #endregion

        private void Uc_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            // PreviewKeyDown tunnels through this control before it reaches the focused child, so
            // P starts a reprint even while a child has focus, and the key is not marked handled.
            if (e.Key == Key.P)
            {
                this.Reprint_Click(null, null);
            }
        }

        private void HangOrderTip_Click(object sender, EventArgs e)
        {
            NavService.NavigateToPage<ParaHangOrderTipView>();
        }

        private void Setting_Click(object sender, EventArgs e)
        {
            NavService.NavigateToPage<ParaSettingView>();
        }

        #endregion

        private void Tip_Click(object sender, EventArgs e)
        {
            NavService.NavigateToPage<ParaTipView>();
        }
    }
}
