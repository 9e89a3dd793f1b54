/*
 * Holds seven string dependency properties for a goods analysis footer: average deal price,
 * return-in and return-out quantity and amount, gift quantity and amount, and gross profit.
 * Callers set them or bind them in XAML. The values are plain strings, so any number formatting
 * happens before they arrive. The control only stores them through the WPF property system and
 * does no calculation of its own.
 */
using System.Windows;
using System.Windows.Controls;

namespace Raldalin.RetailPos.UI
{
    /// <summary>
    /// AnalyzeGoodBottom.xaml 的交互逻辑
    /// </summary>
    public partial class AnalyzeGoodBottom : UserControl
    {
        public AnalyzeGoodBottom()
        {
            // Loads the control's XAML markup, which must happen before any named element from
            // that markup is used.
            InitializeComponent();
        }

        #region 成交均价
        /// <summary>
        /// The registered name matches the CLR wrapper name because WPF binding and XAML attribute
        /// syntax look the property up by that string, so renaming one without the other breaks
        /// them. The metadata default is the property's own name, so an unset ActAvgPrice reads
        /// back the text "ActAvgPrice".
        /// </summary>
        public static DependencyProperty ActAvgPriceProperty = DependencyProperty.Register("ActAvgPrice", typeof(string),
            typeof(AnalyzeGoodBottom), new PropertyMetadata("ActAvgPrice"));

        /// <summary>
        /// 获取或设置 成交均价
        /// </summary>
        public string ActAvgPrice
        {
            // Bindings, styles and animations call GetValue and SetValue directly and skip these
            // accessors, so logic added here would not run for bound values.
            get { return (string)GetValue(ActAvgPriceProperty); }
            set { SetValue(ActAvgPriceProperty, value); }
        }
        #endregion

        #region 退进货数量
        /// <summary>
        /// RefundIn and RefundOut are separate registrations with separate keys, so binding to one
        /// never updates the other.
        /// </summary>
        public static DependencyProperty RefundInQtyProperty = DependencyProperty.Register("RefundInQty", typeof(string),
            typeof(AnalyzeGoodBottom), new PropertyMetadata("RefundInQty"));

        /// <summary>
        /// 获取或设置 退货数量
        /// </summary>
        public string RefundInQty
        {
            get { return (string)GetValue(RefundInQtyProperty); }
            set { SetValue(RefundInQtyProperty, value); }
        }
        #endregion

        #region 退进货金额
        /// <summary>
        /// Default text is "RefundInAmount" until a caller supplies a real value.
        /// </summary>
        public static DependencyProperty RefundInAmountProperty = DependencyProperty.Register("RefundInAmount", typeof(string),
            typeof(AnalyzeGoodBottom), new PropertyMetadata("RefundInAmount"));

        /// <summary>
        /// 获取或设置 退货金额
        /// </summary>
        public string RefundInAmount
        {
            get { return (string)GetValue(RefundInAmountProperty); }
            set { SetValue(RefundInAmountProperty, value); }
        }
        #endregion

        #region 退出货数量
        /// <summary>
        /// Same pattern as RefundInQty, but stored under its own key for the outgoing direction.
        /// </summary>
        public static DependencyProperty RefundOutQtyProperty = DependencyProperty.Register("RefundOutQty", typeof(string),
            typeof(AnalyzeGoodBottom), new PropertyMetadata("RefundOutQty"));

        /// <summary>
        /// 获取或设置 退货数量
        /// </summary>
        public string RefundOutQty
        {
            get { return (string)GetValue(RefundOutQtyProperty); }
            set { SetValue(RefundOutQtyProperty, value); }
        }
        #endregion

        #region 退出货金额
        /// <summary>
        /// Default text is "RefundOutAmount" until a value is set or bound.
        /// </summary>
        public static DependencyProperty RefundOutAmountProperty = DependencyProperty.Register("RefundOutAmount", typeof(string),
            typeof(AnalyzeGoodBottom), new PropertyMetadata("RefundOutAmount"));

        /// <summary>
        /// 获取或设置 退货金额
        /// </summary>
        public string RefundOutAmount
        {
            get { return (string)GetValue(RefundOutAmountProperty); }
            set { SetValue(RefundOutAmountProperty, value); }
        }
        #endregion

        #region 赠送数量
        /// <summary>
        /// Gift quantity is kept as a string like the rest, so a count such as 3 must be passed as
        /// "3".
        /// </summary>
        public static DependencyProperty GiftQtyProperty = DependencyProperty.Register("GiftQty", typeof(string),
            typeof(AnalyzeGoodBottom), new PropertyMetadata("GiftQty"));

        /// <summary>
        /// 获取或设置 赠送数量
        /// </summary>
        public string GiftQty
        {
            get { return (string)GetValue(GiftQtyProperty); }
            set { SetValue(GiftQtyProperty, value); }
        }
        #endregion

        #region 赠送金额
        /// <summary>
        /// Default text is "GiftAmount" until a value is set or bound.
        /// </summary>
        public static DependencyProperty GiftAmountProperty = DependencyProperty.Register("GiftAmount", typeof(string),
            typeof(AnalyzeGoodBottom), new PropertyMetadata("GiftAmount"));

        /// <summary>
        /// 获取或设置 赠送金额
        /// </summary>
        public string GiftAmount
        {
            get { return (string)GetValue(GiftAmountProperty); }
            set { SetValue(GiftAmountProperty, value); }
        }
        #endregion

        #region 毛利
        /// <summary>
        /// Gross profit is shown as given, with no sign or currency handling in this control.
        /// </summary>
        public static DependencyProperty GrossProfitProperty = DependencyProperty.Register("GrossProfit", typeof(string),
            typeof(AnalyzeGoodBottom), new PropertyMetadata("GrossProfit"));

        /// <summary>
        /// 获取或设置 毛利
        /// </summary>
        public string GrossProfit
        {
            get { return (string)GetValue(GrossProfitProperty); }
            set { SetValue(GrossProfitProperty, value); }
        }
        #endregion
    }
}
