/*
 * Takes a customer's scanned payment code and pays the bound order payment with it. The raw code
 * is kept in a private field. The bindable ScanCode property shows it in groups of four. When the
 * pay command runs, it checks the code's length and fills in the payment. It shows a paying page
 * while the payment service call runs. Afterwards it returns to the sale or recharge pay page and
 * raises the matching completion flag. OrderPayment must be set before the pay command runs, since
 * the pay path uses it without a null check.
 */
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using Raldalin.Pay;
using Raldalin.RetailPos.Common;
using Raldalin.RetailPos.Interface;
using Raldalin.RetailPos.UI.ViewModels;
using static Raldalin.RetailPos.Interface.Api;
using System.Windows.Input;
using System.Xml.Serialization;

namespace Raldalin.RetailPos.UI.ViewModels
{
    public class PayMethodViewModel : ViewModelBase
    {
        /// <summary>
        /// Holds the unformatted code. It starts as "" so the length check and the getter's empty
        /// test work before anything is scanned.
        /// </summary>
        private string scanCode = "";

        public PayMethodViewModel()
        {
            PayQCodeCommand = new RelayCommand(DoPayQCode);
            BackCommand = new RelayCommand(DoBack);
        }

        private OrderPaymentModel orderPayment;

        /// <summary>
        /// The payment the scanned code pays (a sale's or a recharge's).
        /// </summary>
        public OrderPaymentModel OrderPayment
        {
            get { return orderPayment; }
            set { Set(ref orderPayment, value); }
        }

        /// <summary>
        /// A null payment counts as a sale rather than a recharge, so DoBack still has a page to go
        /// to.
        /// </summary>
        private bool IsRecharge => orderPayment?.OrderType == EPaymentOrderType.Recharge;

        /// <summary>
        /// Sends the payment with the customer's code, back on the order's pay page, which follows the payment's state
        /// (a payment still waiting for the customer is polled until paid).
        /// </summary>
        private void DoPayQCode()
        {
            // Only an 18-character code is accepted. Anything else is cleared and the user is
            // warned.
            if (scanCode.Length != 18)
            {
                MessageCenter.ShowCautionMessage("请扫描顾客的付款码");
                ScanCode = "";
                return;
            }
            orderPayment.CodeStr = scanCode;
            orderPayment.NeedTrade = true;
            orderPayment.TradeType = EPayEasyType.BeScan;
            // The paying page is shown before the payment service call, so it stays up while Pay
            // runs.
            NavService.NavigateToPage<PayingMovieView>();
            var result = Api.PayService.Pay(orderPayment);
            // The code is cleared on both success and failure, so the next scan starts empty.
            ScanCode = "";
            if (!result.Successed)
            {
                NavService.NavigateToPage<MovieNullView>();
                MessageCenter.ShowCautionMessage("支付失败：" + result.Message);
                return;
            }
            // The view returns to its pay page before the completion flag is raised. The recharge
            // or sale flag is chosen by the same order type as the page.
            DoBack();
            if (IsRecharge) ErpEventCenter.SetRechargePayCompleted(true);
            else ErpEventCenter.SetPayCompleted(true);
        }

        private void DoBack()
        {
            if (IsRecharge) NavService.NavigateToPage<PayRechargeView>();
            else NavService.NavigateToPage<PayView>();
        }

        public string ScanCode
        {
            // The getter returns the grouped form with spaces. The length check in DoPayQCode uses
            // the raw field instead.
            get { return scanCode == "" ? "" : ReFormatScanCode(scanCode); }
            set { Set(ref scanCode, value); }
        }

        /// <summary>
        /// 重新格式化标准化底扫码的格式
        /// </summary>
        /// <param name="code"></param>
        /// <returns></returns>
        public string ReFormatScanCode(string code)
        {
            // Codes of four characters or fewer come back unchanged. Longer codes are split into
            // four-character groups joined by two spaces.
            if (code.Length <= 4)
            {
                return code;
            }
            else if (code.Length > 4 && code.Length <= 8)
            {
                string group1 = code.Substring(0, 4);
                string group2 = code.Substring(4, code.Length - 4);
                return group1 + "  " + group2;
            }
            else if (code.Length > 8 && code.Length <= 12)
            {
                string group1 = code.Substring(0, 4);
                string group2 = code.Substring(4, 4);
                string group3 = code.Substring(8, code.Length - 8);
                return group1 + "  " + group2 + "  " + group3;
            }
            else
            {
                // From 13 characters up, the fourth group takes everything after position 12. For
                // example, an 18-character code becomes groups of 4, 4, 4 and 6.
                string group1 = code.Substring(0, 4);
                string group2 = code.Substring(4, 4);
                string group3 = code.Substring(8, 4);
                string group4 = code.Substring(12, code.Length - 12);
                return group1 + "  " + group2 + "  " + group3 + "  " + group4;
            }
        }


        public ICommand PayQCodeCommand { get; set; }

        public ICommand BackCommand { get; set; }

    }
}
