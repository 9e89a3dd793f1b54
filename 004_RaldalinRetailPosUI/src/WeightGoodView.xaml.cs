/*
 * Weighing screen for one product that turns a scale reading into a cart quantity. Loading the
 * control starts the scale service. Readings arrive through ErpEventCenter.WeightingUpdated and
 * fill Weight, the stability text and the tare and zero flags. Enter_Click checks the weight and
 * passes it as Num of a cart item to weight_CallBack, then navigates to PayNullView. IsAlive lets
 * the handlers on static events do nothing while the control is unloaded. Start_Click and
 * Stop_Click switch between scale-driven read-only input and manual typing, and
 * TbWeight_TextChanged recomputes Amount as price times weight.
 */
using Raldalin.RetailPos.Common;
using Raldalin.RetailPos.Interface;
using static Raldalin.RetailPos.Interface.Api;
using System;
using System.Linq;
using System.Reflection;
using System.Resources;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Raldalin.RetailPos.UI
{
    /// <summary>
    ///  称重商品
    /// </summary>
    public partial class WeightGoodView : UserControl
    {
        /// <summary>
        /// Weight is held as text: the reading handler stores e.Weight.ToString() and Enter_Click
        /// converts it back with Convert.ToDecimal.
        /// </summary>
        public static DependencyProperty WeightProperty = DependencyProperty.Register("Weight", typeof(string), typeof(WeightGoodView), new PropertyMetadata(""));
        public string Weight
        {
            get { return (string)GetValue(WeightProperty); }
            set { SetValue(WeightProperty, value); }
        }

        public static DependencyProperty BarCodeProperty = DependencyProperty.Register("BarCode", typeof(string), typeof(WeightGoodView),
                    new PropertyMetadata(""));
        public string BarCode
        {
            get { return (string)GetValue(BarCodeProperty); }
            set { SetValue(BarCodeProperty, value); }
        }

        public static DependencyProperty GoodNameProperty = DependencyProperty.Register("GoodName", typeof(string), typeof(WeightGoodView),
            new PropertyMetadata(""));
        public string GoodName
        {
            get { return (string)GetValue(GoodNameProperty); }
            set { SetValue(GoodNameProperty, value); }
        }
        public static DependencyProperty UnitPriceProperty = DependencyProperty.Register("UnitPrice", typeof(decimal), typeof(WeightGoodView),
            new PropertyMetadata(0m));
        public decimal UnitPrice
        {
            get { return (decimal)GetValue(UnitPriceProperty); }
            set { SetValue(UnitPriceProperty, value); }
        }
        /// <summary>
        /// Plain CLR property, not a dependency property; Enter_Click copies it into the cart item
        /// unchanged.
        /// </summary>
        public long ProductSkuId { get; set; }

        /// <summary>
        /// Written by TbWeight_TextChanged from TbPrice times TbWeight and clamped so it never goes
        /// below zero.
        /// </summary>
        public static DependencyProperty AmountProperty = DependencyProperty.Register("Amount", typeof(decimal), typeof(WeightGoodView), new PropertyMetadata(0m));

        public decimal Amount
        {
            get
            {
                return (decimal)GetValue(AmountProperty);
            }
            set
            {
                SetValue(AmountProperty, value);
            }
        }
        /// <summary>
        /// Receives the cart item built in Enter_Click; when it is null, Enter still navigates away
        /// without passing any item on.
        /// </summary>
        internal Action<ShoppingCartItemRequestModel> weight_CallBack;

        /// <summary>
        /// True after Loaded or Start_Click and false after Stop_Click, so it shows whether the
        /// scale is currently feeding the weight box.
        /// </summary>
        public static DependencyProperty IsOpenProperty =
                                 DependencyProperty.Register("IsOpen",
                                 typeof(bool), typeof(WeightGoodView), new PropertyMetadata(false));
        public bool IsOpen
        {
            get { return (bool)GetValue(IsOpenProperty); }
            set { SetValue(IsOpenProperty, value); }
        }
        /// <summary>
        /// Mirrors e.IsStable from the most recent scale reading.
        /// </summary>
        public static DependencyProperty IsStableProperty =
                                 DependencyProperty.Register("IsStable",
                                 typeof(bool), typeof(WeightGoodView), new PropertyMetadata(false));
        public bool IsStable
        {
            get { return (bool)GetValue(IsStableProperty); }
            set { SetValue(IsStableProperty, value); }
        }
        /// <summary>
        /// Set from the reading's status in the WeightingUpdated handler and cleared by Stop_Click.
        /// </summary>
        public static DependencyProperty IsTkProperty =
                                 DependencyProperty.Register("IsTk",
                                 typeof(bool), typeof(WeightGoodView), new PropertyMetadata(false));
        public bool IsTk
        {
            get { return (bool)GetValue(IsTkProperty); }
            set { SetValue(IsTkProperty, value); }
        }
        public static DependencyProperty IsZkProperty =
                    DependencyProperty.Register("IsZk",
                    typeof(bool), typeof(WeightGoodView), new PropertyMetadata(false));
        public bool IsZk
        {
            get { return (bool)GetValue(IsZkProperty); }
            set { SetValue(IsZkProperty, value); }
        }

        /// <summary>
        /// 拼接页面
        /// </summary>
        /// <returns></returns>
        public static object[] GetViews()
        {
            // The first entry puts PayLayout in the "PayRegion" region and the second puts this
            // view in "PayContent".
            return new object[] {
                new RegionView<PayLayout>("PayRegion", "PayLayout"),
                CurrentView() } ;  
        }

        public static object CurrentView()
        {

            var Method = new System.Diagnostics.StackTrace().GetFrame(1).GetMethod();
            return new RegionView<WeightGoodView>("PayContent", "WeightGoodView");
        }

        public WeightGoodView()
        {
            InitializeComponent();
            // On load the display is reset and the box is made read-only so only the scale fills
            // it. IsAlive is set before the scale starts so that readings are handled from the
            // start.
            this.Loaded += (s, e) =>
             {
                 Weight = "";
                 TbStable.Text = "";
                 //称重时直接输入重量,不可手填
                 TbWeight.IsReadOnly = true;
                 TbWeight.Focus();
                 IsAlive = true;
                 Api.WeightService.StartWeight();
                 IsOpen = true;
             };
            // The handlers on the static events stay subscribed after unload; clearing IsAlive
            // makes them return early, and the scale is stopped.
            this.Unloaded += (s, e) =>
              {
                  IsAlive = false;
                  Api.WeightService.StopWeight();
              };
            // Escape works like the cancel button, but only while this view is loaded.
            KeyEventCenter.EscPressed += (s, e) =>
            {
                if (!IsAlive)
                    return;
                Cancel_Click(null, null);
            };
            // Each reading updates the weight and stability display; the stability text is hidden
            // when e.IsValid is false.
            ErpEventCenter.WeightingUpdated += (s, e) =>
            {
                if (!IsAlive) return;
                Weight = e.Weight.ToString();
                IsStable = e.IsStable;
                TbStable.Text = e.IsStable ? "设备已稳定" : "设备未稳定";
                TbStable.Visibility = e.IsValid ? Visibility.Visible : Visibility.Collapsed;
                // Status sets the two indicator flags: Peel (tare) sets IsTk, Zero sets IsZk,
                // ZeroPeel sets both and None clears both. Any other value leaves the flags as they were.
                switch (e.Status)
                {
                    case WeightStatus.None:
                        IsZk = false; IsTk = false;
                        break;
                    case WeightStatus.Peel:
                        IsZk = false; IsTk = true;
                        break;
                    case WeightStatus.Zero:
                        IsZk = true; IsTk = false;
                        break;
                    case WeightStatus.ZeroPeel:
                        IsZk = true; IsTk = true;
                        break;
                    default:
                        break;
                }
            };
        }
        private bool IsAlive { get; set; }

        /// <summary>
        /// Leaves the screen for PayNullView and asks for the shopping cart to be reloaded, passing
        /// true.
        /// </summary>
        private void Close_Click(object sender, EventArgs e)
        {
            NavService.NavigateToPage<PayNullView>();
            ErpEventCenter.ReloadShopCart(true);
        }

        /// <summary>
        /// Both Cancel_Click overloads just forward to Close_Click.
        /// </summary>
        void Cancel_Click(object sender, EventArgs e)
        {
            Close_Click(null, null);
        }

        /// <summary>
        /// Returns early while either box is empty. Full-width "。" and doubled dots are replaced in
        /// Weight with the caret position restored, and only the "。" case returns at once. Text
        /// ending in a dot is skipped because it is not yet a complete number. Example: price 12.5
        /// and weight 0.400 give Amount 5.000. Conversion errors are swallowed, leaving Amount
        /// unchanged.
        /// </summary>
        private void TbWeight_TextChanged(object sender, TextChangedEventArgs e)
        {
            try
            {
                if (TbPrice.Text == "" || TbWeight.Text == "")
                    return;
                int Point = TbWeight.SelectionStart;
                string weight = TbWeight.Text;
                if (weight.Contains("。"))
                {
                    Weight = weight.Replace("。", ".");
                    TbWeight.SelectionStart = Point;
                    return;
                }
                if (weight.Contains(".."))
                {
                    Weight = weight.Replace("..", ".");
                    TbWeight.SelectionStart = Point;
                }
                if (TbPrice.Text.EndsWith(".") ||
                    TbWeight.Text.EndsWith(".") || TbWeight.Text.EndsWith("。")) return;
                Amount = Convert.ToDecimal(TbPrice.Text) * Convert.ToDecimal(TbWeight.Text);
                if (Amount < 0) Amount = 0;
            }
            catch { }
        }

        /// <summary>
        /// A blank weight or one that is zero or negative only shows a warning and stays on the
        /// screen. Otherwise Num takes the weight, for example "0.35" becomes 0.35, and ProductType
        /// is Normal.
        /// </summary>
        private void Enter_Click(object sender, RoutedEventArgs e)
        {
            if (Weight.Trim() == "")
            {
                MessageCenter.ShowCautionMessage("重量不能为空！");
            }
            else if (Convert.ToDecimal(Weight) <= decimal.Zero)
            {
                MessageCenter.ShowCautionMessage("重量必须大于0！");
            }
            else
            {
                if (weight_CallBack != null)
                {
                    ShoppingCartItemRequestModel currItem = new ShoppingCartItemRequestModel { ProductType = EOrderProductType.Normal, ProductSkuId = ProductSkuId, BarCode = BarCode, Num = Convert.ToDecimal(Weight) };
                    weight_CallBack(currItem);
                }
                NavService.NavigateToPage<PayNullView>();
            }
        }

        private void TbWeight_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            // Setting Handled to true rejects the typed text, so a true result from
            // RegexHelper.IsMatchDecimal blocks the input.
            e.Handled = RegexHelper.IsMatchDecimal(e.Text, TbWeight.Text);
            if (e.Handled) return;
            string text = TbWeight.Text;
            // With no dot, IndexOf gives -1 and subtext is the whole text, which is why the next
            // check also needs text.Contains(".").
            string subtext = text.Substring(text.IndexOf('.') + 1);
            // Limits input to three decimals: for "1.234" with the caret at 5, which is after the
            // dot at index 1, typing is blocked, while a caret at 0 still allows digits before the
            // dot.
            if (subtext.Length >= 3 && text.Contains(".")) //小数点后已经存在3位小数
            {

                if (TbWeight.SelectionLength == 0)//选中内容为0
                {
                    e.Handled = TbWeight.SelectionStart > text.IndexOf('.');

                }
                else
                {
                    // A selection will be replaced by the typed text, so input is allowed even
                    // when three decimals are already present.
                    e.Handled = false;//选中内容不为0
                }
            }
        }

        /// <summary>
        /// Returns to scale-driven input: the box becomes read-only again and readings resume
        /// filling it.
        /// </summary>
        private void Start_Click(object sender, RoutedEventArgs e)
        {
            TbWeight.IsReadOnly = true;
            Api.WeightService.StartWeight();
            IsOpen = true;
        }

        /// <summary>
        /// Switches to manual entry: the scale stops and the stability text and both flags are
        /// cleared. The text is selected so the first keystroke replaces it.
        /// </summary>
        private void Stop_Click(object sender, RoutedEventArgs e)
        {
            TbWeight.IsReadOnly = false;
            Api.WeightService.StopWeight();
            IsOpen = false;
            TbStable.Text = "";
            IsTk = false;
            IsZk = false;
            TbWeight.Focus();
            TbWeight.SelectAll();
        }

        private void Cancel_Click(object sender, RoutedEventArgs e)
        {
            Close_Click(null, null);
        }

        /// <summary>
        /// Only sends the tare request; IsTk changes when a later reading reports its status.
        /// </summary>
        private void Tk_Cllick(object sender, RoutedEventArgs e)
        {
            Api.WeightService.SetTk();
        }

        /// <summary>
        /// Only sends the zero request; IsZk changes when a later reading reports its status.
        /// </summary>
        private void Zk_Click(object sender, RoutedEventArgs e)
        {
            Api.WeightService.SetZk();
        }

    }
}
