/*
 * Dialog that takes a pickup code and looks up the matching mini-program order through
 * SmallAppBySelfMentionCode. On a match it clears the pay area and opens OrderMiniDetailView with
 * that order's id and the code. Each load clears the code and focuses the input. Return in the
 * input, the confirm button, and Esc, Cancel or Close are the ways out.
 */
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Raldalin.RetailPos.Interface;
using static Raldalin.RetailPos.Interface.Api;

namespace Raldalin.RetailPos.UI
{
    /// <summary>
    /// VerifyCodeConformView.xaml 的交互逻辑
    /// </summary>
    public partial class VerifyCodeConformView : UserControl
    {
        public VerifyCodeConformView()
        {
            InitializeComponent();
            this.Loaded += (s, e) => 
            {
                Code = "";
                IsAlive = true;
                VerifyCodeTb.Focus(); 
            };
            this.Unloaded += (s, e) =>
            {
                IsAlive = false;
            };
            KeyEventCenter.EscPressed += (s, e) =>
            {
                if (!IsAlive) return;
                Cancel_Click(null, null);
            };
        }
        private bool IsAlive { get; set; }

        private void Close_Click(object sender, System.EventArgs e)
        {
            NavService.NavigateToPage<PayNullView>(true);
        }

        private void Enter_Click(object sender, RoutedEventArgs e)
        {
            // Only null or empty input is rejected; a code made only of spaces is still sent to
            // the service.
            if (!string.IsNullOrEmpty(Code))
            {
                var retModel = Api.OrderService.SmallAppBySelfMentionCode(Code);
                if (retModel != null && retModel.Successed)
                {
                    // PayNullView is navigated first to clear the pay region, and only then does
                    // the detail page receive the order id and the code.
                    NavService.NavigateToPage<PayNullView>(true);
                    var miniOrderView = NavService.NavigateToPage<OrderMiniDetailView>(true);
                    miniOrderView.SetContent(retModel.Data.Id);
                    miniOrderView.SetCode(Code);
                }
                else
                {
                    // A null result and an unsuccessful result both end here with the same
                    // warning.
                    MessageCenter.ShowCautionMessage("无此订单");
                }
            }
            else
            {
                MessageCenter.ShowCautionMessage("提货码不能为空");
            }
        }

        private void Cancel_Click(object sender, RoutedEventArgs e)
        {
            NavService.NavigateToPage<PayNullView>(true);
        }

        public string Code
        {
            get { return (string)GetValue(CodeProperty); }
            set { SetValue(CodeProperty, value); }
        }
        public static DependencyProperty CodeProperty =
            DependencyProperty.Register("Code", typeof(string), typeof(VerifyCodeConformView), new PropertyMetadata(""));

        public static object[] GetViews()
        {
            return new object[]{
                new RegionView<PayLayout>("PayRegion", "PayLayout"),
                CurrentView()
                };
        }

        public static object CurrentView()
        {
            // Frame 1 is the caller, so the region key is the name of the calling method's class.
            // Called from GetViews it is VerifyCodeConformView; called from another class it is
            // that class's name.
            MethodBase m = new System.Diagnostics.StackTrace().GetFrame(1).GetMethod();
            return new RegionView<VerifyCodeConformView>("PayContent", m.ReflectedType.Name);
        }

        private void VerifyCode_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            // The preview event tunnels, so Return is seen here before the text box handles it.
            if (e.Key == Key.Return)
            {
                Enter_Click(null, null);
            }
        }
    }
}
