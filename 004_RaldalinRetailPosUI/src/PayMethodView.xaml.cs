/*
 * Takes a scanned payment code for one order payment. Set tags the payment with the chosen pay way
 * and hands it to the view model. The text box collects the scanner's keystrokes, and Enter passes
 * the trimmed code to the pay command. Esc runs the view model's back command while the view is
 * shown.
 */
using System.Windows.Controls;
using System.Windows.Input;
using Raldalin.RetailPos.Common;
using Raldalin.RetailPos.Interface;
using Raldalin.RetailPos.UI.ViewModels;

namespace Raldalin.RetailPos.UI
{
    /// <summary>
    /// 扫码支付：the scanner types the customer's payment code into TbCode and ends it with Enter; PayMethodViewModel pays.
    /// </summary>
    public partial class PayMethodView : UserControl
    {
        private readonly PayMethodViewModel viewModel = new PayMethodViewModel();

        public PayMethodView()
        {
            InitializeComponent();
            DataContext = viewModel;
            Loaded += (s, e) =>
            {
                // Each load clears both the box and the view model's code and focuses the box, so
                // the scanner's input lands there from the first keystroke.
                TbCode.Clear();
                viewModel.ScanCode = "";
                TbCode.Focus();
                IsAlive = true;
            };
            Unloaded += (s, e) => IsAlive = false;
            KeyEventCenter.EscPressed += (s, e) =>
            {
                if (!IsAlive) return;
                viewModel.BackCommand.Execute(null);
            };
        }

        private bool IsAlive { get; set; }

        /// <summary>
        /// The payment the code pays, with pay way payWayGroupBaseId.
        /// </summary>
        public void Set(OrderPaymentModel orderPayment, long payWayGroupBaseId)
        {
            orderPayment.PayWayGroupBaseId = payWayGroupBaseId;
            viewModel.OrderPayment = orderPayment;
        }

        private void TbCode_KeyDown(object sender, KeyEventArgs e)
        {
            // Keys other than Return only type into the box; Return marks the end of one scanned
            // code.
            if (e.Key != Key.Return) return;
            viewModel.ScanCode = TbCode.Text.Trim();
            // Clearing the box before paying leaves it empty for the next scan, whatever the pay
            // command then does.
            TbCode.Clear();
            viewModel.PayQCodeCommand.Execute(null);
        }

        public static object[] GetViews()
        {
            return new object[] { new RegionView<PayLayout>("PayRegion", "PayLayout"), CurrentView() };
        }

        public static object CurrentView()
        {
            return new RegionView<PayMethodView>("PayContent", "PayMethodView");
        }
    }
}
