/*
 * Records the cash amount for a shift by creating a shift record. On each load, GetData resets
 * Balance to "0", fills ShiftsCollection with either one all-day entry or the configured shift
 * names, and selects the first entry. Submit_Click fetches the shift settings again and turns the
 * selection into a shift id, which is 0 in all-day mode. It then creates the record with the
 * amount, passes the chosen name to ErpEventCenter.UpdateShift and moves to ShoppingCartView. The
 * back button and the shared Esc key return to ShopView.
 */
using Newtonsoft.Json.Linq;
using Raldalin.RetailPos.Common;
using Raldalin.RetailPos.Common.Request;
using Raldalin.RetailPos.Interface;
using static Raldalin.RetailPos.Interface.Api;
using Raldalin.RetailPos.Style;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Raldalin.RetailPos.UI
{
    /// <summary>
    /// 零找钱登记
    /// </summary>
    public partial class ParaSignInView : UserControl
    {
        /// <summary>
        /// Balance is the amount text that Submit_Click sends; it starts as "0", and GetData resets
        /// it to "0" on every load.
        /// </summary>
        public static DependencyProperty BalanceProperty = DependencyProperty.Register("Balance", typeof(string), typeof(ParaSignInView), new PropertyMetadata("0"));
        public static DependencyProperty BackupFundProperty = DependencyProperty.Register("BackupFund", typeof(string), typeof(ParaSignInView), new PropertyMetadata("BackupFund"));
        /// <summary>
        /// The default collection is created once in the metadata, so every instance that never
        /// assigns ShiftsCollection reads that same object; GetData clears and refills it on each
        /// load.
        /// </summary>
        public static DependencyProperty ShiftsCollectionProperty = DependencyProperty.Register("ShiftsCollection", typeof(ObservableCollection<string>), typeof(ParaSignInView), new PropertyMetadata(new ObservableCollection<string>()));
        public ParaSignInView()
        {
            InitializeComponent();
            // The balance box takes focus and has its text selected on each visit, and then
            // GetData resets the amount and rebuilds the shift list.
            this.Loaded += (s, e) =>
            {
                this.TbBalance.Focus();
                this.TbBalance.SelectAll();
                GetData();
                IsAlive = true;
            };
            this.Unloaded += (s, e) =>
            {
                IsAlive = false;
            };
            // The same static Esc event serves every view; IsAlive keeps the handler inactive
            // while this view is unloaded.
            KeyEventCenter.EscPressed += (s, e) =>
            {
                if (!IsAlive)
                    return;
                Back_Click(null, null);
            };
        }
        private bool IsAlive { get; set; }
        /// <summary>
        /// 获取默认显示页面构造
        /// </summary>
        public static object[] GetViews()
        {
            // Returns the layout, header and navigation bar regions plus this view, which
            // CurrentView names ParaSignInView because GetViews is its caller.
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
            // Frame 1 is the caller, and its reflected type name becomes the content region view's
            // name.
            MethodBase method = new StackTrace().GetFrame(1).GetMethod();
            return new RegionView<ParaSignInView>("MainContent", method.ReflectedType.Name);
        }
        /// <summary>
        /// 登录
        /// </summary>
        private void Submit_Click(object sender, RoutedEventArgs e)
        {
            // Only a null or empty amount is rejected here; a value such as "0" passes and is sent
            // unchanged.
            if (string.IsNullOrEmpty(Balance))
            {
                MessageCenter.ShowCautionMessage("下放金额不能为空");
                return;
            }
            long id = 1;
            // Shifts are fetched again instead of reusing the list built in GetData, so the
            // selection is checked against the data ShiftService returns now.
            var response = Api.ShiftService.GetShiftsManage();
            if (response == null || !response.Successed)
            {
                MessageCenter.ShowCautionMessage("获取班次信息异常");
                return;
            }
            ShiftsManageResponseModel result = response.Data;
            // Type 0 is the all-day mode: the id sent is 0 and the combo selection is not checked.
            // In the other mode, the id comes from the entry at the selected index.
            if (result.shiftsManageType == 0)
            {
                id = 0;
            }
            else
            {
                // If the list changed between load and submit, or nothing is selected (index -1),
                // the selection is rejected and the cashier is asked to choose again.
                int index = this.CbShifts.SelectedIndex;
                if (index < 0 || result.shiftsManage == null || index >= result.shiftsManage.Count()
                    || result.shiftsManage[index].shiftsTypeName != this.CbShifts.Text)
                {
                    MessageCenter.ShowCautionMessage("班次信息已变更，请重新选择班次");
                    return;
                }
                id = result.shiftsManage[index].Id;
            }
            // amount is the raw Balance string, and shiftsId is 0 for all-day or the Id of the
            // chosen shift.
            var shift = new ShiftsFlowingCreateRequestModel()
            {
                amount = Balance,
                shiftsId = id,
            };
            var createResponse = Api.ShiftService.CreateShift(shift);
            if (createResponse.Successed)
            {
                //班次更新成功
                var result1 = MessageCenter.ShowSucceedMessage(createResponse.Message);
                // The combo text passed on is the single all-day label in mode 0, or the chosen
                // shift's name otherwise.
                ErpEventCenter.UpdateShift(CbShifts.Text);
                NavService.NavigateToPage<ShoppingCartView>();
            }
            else
            {
                var result2 = MessageCenter.ShowCautionMessage(createResponse.Message);
            }
        }

        /// <summary>
        /// 找零金额
        /// </summary>
        public string Balance
        {
            get { return (string)GetValue(BalanceProperty); }
            set { SetValue(BalanceProperty, value); }
        }

        /// <summary>
        /// 备用金金额
        /// </summary>
        public string BackupFund
        {
            get { return (string)GetValue(BackupFundProperty); }
            set { SetValue(BackupFundProperty, value); }
        }

        public ObservableCollection<string> ShiftsCollection
        {
            get { return (ObservableCollection<string>)GetValue(ShiftsCollectionProperty); }
            set { SetValue(ShiftsCollectionProperty, value); }
        }
        /// <summary>
        /// 返回
        /// </summary>
        private void Back_Click(object sender, RoutedEventArgs e)
        {
            NavService.NavigateToPage<ShopView>();
        }

        /// <summary>
        /// 文本控制
        /// </summary>
        private void TbBalance_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            // Setting Handled to true discards the typed characters, so input is blocked whenever
            // IsMatchDecimal returns true for the new text against the box's current text.
            e.Handled = RegexHelper.IsMatchDecimal(e.Text, TbBalance.Text);
        }

        private void GetData()
        {
            Balance = "0";
            // Clearing first keeps repeated loads from appending the same names again.
            ShiftsCollection.Clear();
            var result = Api.ShiftService.GetShiftsManage();
            if (result != null && result.Successed)
            {
                ShiftsManageResponseModel shiftsManageResponseModel = result.Data;
                if (shiftsManageResponseModel.shiftsManageType == 0)
                {
                    // All-day mode shows one fixed entry, and Submit_Click does not map it to a
                    // list entry.
                    ShiftsCollection.Add("全天班");
                }
                else
                {
                    foreach (var item in shiftsManageResponseModel.shiftsManage)
                    {
                        ShiftsCollection.Add(item.shiftsTypeName);
                    }
                }
            }
            else
            {
                // After a failed query the list stays empty, and Submit_Click reports its own
                // error when the fetch fails again.
                MessageCenter.ShowCautionMessage("班次查询失败");
            }
            // Index 0 is the all-day entry or the first configured shift; this matches index 0 of
            // shiftsManage, which Submit_Click compares by name.
            this.CbShifts.SelectedIndex = 0;

        }
    }
}
