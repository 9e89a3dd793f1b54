/*
 * Member payment screen placed in the pay layout's content region. Esc and the close button go
 * back to PayView. Confirming goes to PaySucceedView and then reports payment completion to
 * ErpEventCenter.
 */
using Raldalin.RetailPos.Interface;
using static Raldalin.RetailPos.Interface.Api;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Raldalin.RetailPos.UI
{
    /// <summary>
    /// PayMethodMemberView.xaml 的交互逻辑
    /// </summary>
    public partial class PayMethodMemberView : UserControl
    {
        public PayMethodMemberView()
        {
            InitializeComponent();
            this.Loaded += (s, e) => { IsAlive = true; };
            this.Unloaded += (s, e) => { IsAlive = false; };
            // KeyEventCenter.EscPressed is shared, so the handler checks IsAlive and ignores Esc
            // unless this control is loaded.
            KeyEventCenter.EscPressed += (s, e) => {
                if (!IsAlive)
                    return;
                Close_Click(null, null);
            };
        }

        private bool IsAlive { get; set; }

        public static object[] GetViews()
        {
            return new object[] {
                new RegionView<PayLayout>("PayRegion", "PayLayout"),
                CurrentView()
            };
        }

        public static object CurrentView()
        {
            var st = new System.Diagnostics.StackTrace();
            // Frame 1 is the caller of CurrentView. Through GetViews, the region view is named
            // after GetViews' class, here PayMethodMemberView.
            MethodBase mb = st.GetFrame(1).GetMethod();
            return new RegionView<PayMethodMemberView>("PayContent", mb.ReflectedType.Name);
        }

        private void Close_Click(object sender, System.EventArgs e)
        {
            NavService.NavigateToPage<PayView>();
        }

        private void Enter_Click(object sender, RoutedEventArgs e)
        {
            NavService.NavigateToPage<PaySucceedView>();
            // Completion is reported only after navigation to the success page has been requested.
            ErpEventCenter.SetPayCompleted(true);
        }

        private void TbCode_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            e.Handled = RegexHelper.IsMatchInt(e.Text);
        }
    }
}
