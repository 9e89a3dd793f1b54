/*
 * Provides a text box, TbMoney, for entering money amounts. PreviewTextInput filters each
 * keystroke before it reaches the box. TextChanged then normalizes the text, parses it into the
 * Money dependency property and raises ValueChanged. KeyUp raises EnterAccepted when Return is
 * released. DecimalDigit sets how many digits the filter allows after the point, with a default of
 * 2.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Raldalin.RetailPos.Interface;

namespace Raldalin.RetailPos.UI
{
    /// <summary>
    /// DecimalModual.xaml 的交互逻辑
    /// </summary>
    public partial class DecimalModual : UserControl
    {
        //传值用的一个属性，默认0
        public static DependencyProperty MoneyProperty = DependencyProperty.Register("Money", typeof(decimal), typeof(DecimalModual), new PropertyMetadata(0M));
        //文字
        public static DependencyProperty AmountProperty = DependencyProperty.Register("Amount", typeof(string), typeof(DecimalModual), new PropertyMetadata("0"));
        //小数精度，默认2位
        public static DependencyProperty DecimalDigitProperty = DependencyProperty.Register("DecimalDigit", typeof(int), typeof(DecimalModual), new PropertyMetadata(2));

        public DecimalModual()
        {
            InitializeComponent();
        }

        public decimal Money
        {
            get { return (decimal)GetValue(MoneyProperty); }
            set { SetValue(MoneyProperty, value); }
        }

        public string Amount
        {
            get { return (string)GetValue(AmountProperty); }
            set { SetValue(AmountProperty, value); }
        }

        /// <summary>
        /// 小数精度
        /// </summary>
        public int DecimalDigit
        {
            get { return (int)GetValue(DecimalDigitProperty); }
            set { SetValue(DecimalDigitProperty, value); }
        }

        /// <summary>
        /// Setting e.Handled to true drops the typed character. Each check below can only turn
        /// rejection on, so any one of them is enough to block input.
        /// </summary>
        private void TbMoney_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            //除去。号
            if (e.Text == "。")
            {
                e.Handled = true;
                return;
            }

            string oldText = TbMoney.Text;
            string selectedText = TbMoney.SelectedText;

            //检测输入字符合法性
            e.Handled = RegexHelper.IsMatchDecimal(e.Text, oldText);

            if (!e.Handled)
            {
                //当前选择存在文字选择，决定进行替换
                if (selectedText.Length > 0) return;

                //获取小数点后面的数据
                string digitStr = "";
                // When there is no point, IndexOf returns -1 and Substring(0) takes the whole
                // text. The Contains check below keeps that case from limiting input. For "12.34"
                // the decimal part is "34".
                if (oldText.StartsWith("."))
                    digitStr = oldText.Replace(".", "");
                else
                    digitStr = oldText.Substring(oldText.IndexOf('.') + 1);

                //当前小数位数>=设定值时，不可继续输入
                if (digitStr.Length >= DecimalDigit && oldText.Contains("."))
                {
                    // Once the decimal part is full, digits can still go left of the point. For
                    // "12.34" with DecimalDigit 2, the point is at index 2. A caret at 1 passes,
                    // because 1 > 2 is false, while a caret at 5 is rejected.
                    if (TbMoney.SelectionLength == 0)
                        e.Handled = TbMoney.SelectionStart > (oldText.IndexOf('.'));
                    else
                        e.Handled = true;
                }

                //限制长度为8
                if (oldText.Length >= 8)
                {
                    // This caps the text at 8 characters wherever the caret is, and the point
                    // counts toward the limit.
                    e.Handled = true;
                }

                //输入的是.时,如果当前为空或全部被选中，不允许输入小数点
                if ((oldText.Length < 1 || oldText == selectedText) && e.Text == ".") { e.Handled = true; }
            }
        }

        /// <summary>
        /// 值发生变化触发的事件
        /// </summary>
        public event EventHandler<decimal> ValueChanged;

        private void TbMoney_TextChanged(object sender, TextChangedEventArgs e)
        {
            if (TbMoney.Text.Contains("。"))
            {
                // Assigning Text raises TextChanged again. That second pass reaches the else
                // branch, which parses the text and raises ValueChanged.
                TbMoney.Text = TbMoney.Text.Replace("。", ".");
            }
            else if (TbMoney.Text.Contains(".."))
            {
                TbMoney.Text = TbMoney.Text.Replace("..", ".");
            }
            else
            {
                string text = TbMoney.Text;
                if (text.EndsWith("."))
                {
                    text.Replace(".", "");
                    TbMoney.Select(TbMoney.Text.Length, 0);
                }

                // A two-character text such as ".5" puts "0.5" into Amount. Money is still parsed
                // from the original text.
                if (text.StartsWith(".") && text.Length == 2)
                {
                    Amount = "0" + text;
                    TbMoney.Select(TbMoney.Text.Length, 0);
                }

                // An empty text, a single space or a lone point resets Money to 0 instead of
                // leaving the previous value.
                if (text == " " || text == "" || text == ".") text = "0";

                // Convert.ToDecimal uses the current culture. If it throws, the exception is
                // swallowed, Money keeps its previous value, and ValueChanged still fires with
                // that value.
                try
                {
                    Money = Convert.ToDecimal(text);
                }
                catch
                { }

                // Subscribers receive a null sender, so they must read the amount from the event
                // argument.
                ValueChanged?.Invoke(null, Money);
            }
        }

        /// <summary>
        /// 按Enter键的代理
        /// </summary>
        public event EventHandler EnterAccepted;

        /// <summary>
        /// 输入框按回车时触发事件
        /// </summary>
        private void TbMoney_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {
                // The handler runs on key release, and both the sender and the args are null.
                EnterAccepted?.Invoke(null, null);
            }
        }
    }
}
