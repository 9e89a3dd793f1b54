/*
 * Panel in the pay content region that ends or abandons a payment. Confirming marks the payment
 * complete through ErpEventCenter and moves to PaySucceedView. Cancelling, or pressing Escape
 * while the view is loaded, returns to PayView. Text typed into the code box is filtered through
 * RegexHelper.IsMatchInt.
 */
using System;
using System.Windows;
using System.Windows.Input;
using Prism.Regions;
using Raldalin.RetailPos.Interface;

namespace Raldalin.RetailPos.UI
{
    /// <summary>
    /// Interaction logic for PayHangView.xaml
    /// </summary>
    public partial class PayHangView
    {
        public PayHangView()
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

            // KeyEventCenter is static and this handler stays subscribed after unload; IsAlive
            // limits it to the time this view is loaded.
            KeyEventCenter.EscPressed += (s, e) =>
            {
                if (!IsAlive) return;
                Cancel_Click(null, null);
            };
        }

        #region private Member
        private bool IsAlive { get; set; }

        #endregion

        #region 帮助方法

        public static object[] GetViews()
        {
            return new object[]
            {
                new RegionView<PayLayout>("PayRegion","PayLayout"),
                CurrentView()
            };
        }

        public static object CurrentView()
        {
            // The region view is named after the class of the calling method, which is PayHangView
            // when called from GetViews.
            var model = new System.Diagnostics.StackTrace().GetFrame(1).GetMethod();
            return new RegionView<PayHangView>("PayContent", model.ReflectedType.Name);
        }

        #endregion

        #region Action

        private void Close_Click(object sender, EventArgs e)
        {
            Api.NavService.NavigateToPage<PayView>(true);
        }

        private void Enter_Click(object sender, EventArgs e)
        {
            //设置完成状态为结束，触发监控
            ErpEventCenter.SetPayCompleted(true);
            // The completion flag is set through ErpEventCenter before navigating to
            // PaySucceedView.
            Api.NavService.NavigateToPage<PaySucceedView>(true);
        }


        private void Cancel_Click(object sender, EventArgs e)
        {
            Close_Click(null, null);
        }

        #endregion

        private void TbCode_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            // Setting Handled to true keeps the typed text out of the box, and the
            // RegexHelper.IsMatchInt result decides that for each input.
            e.Handled = RegexHelper.IsMatchInt(e.Text);
        }

        private void Enter_Click(object sender, RoutedEventArgs e)
        {

        }
    }
}
