/*
 * A pay-method button control that keeps a display name and a numeric method code as dependency
 * properties. A click raises SelectClick carrying that code. GetHotKey turns known codes into hint
 * text for entries in the shared hotkey list, using Formater.GetHotKeyString.
 */
using Raldalin.RetailPos.Common;
using Raldalin.RetailPos.Interface;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;

namespace Raldalin.RetailPos.UI
{
    /// <summary>
    /// PayMethodItem.xaml 的交互逻辑
    /// </summary>
    public partial class PayMethodItem : UserControl
    {
        public static DependencyProperty PayWayNameProperty = DependencyProperty.Register("PayWayName", typeof(string), typeof(PayMethodItem), new PropertyMetadata(""));
        /// <summary>
        /// Method defaults to 0, which GetHotKey maps to an empty hint.
        /// </summary>
        public static DependencyProperty MethodProperty = DependencyProperty.Register("Method", typeof(Int64), typeof(PayMethodItem), new PropertyMetadata((Int64)0));
        public PayMethodItem()
        {
            InitializeComponent();
        }

        public string PayWayName
        {
            get => (string)GetValue(PayWayNameProperty);
            set => SetValue(PayWayNameProperty, value);
        }

        public Int64 Method
        {
            get => (Int64)GetValue(MethodProperty);
            set => SetValue(MethodProperty, value);
        }

        public event EventHandler<Int64> SelectClick;

        private void Select_Click(object sender, RoutedEventArgs e)
        {
            // The sender is passed as null, so handlers can tell items apart only by the method
            // code in the event argument.
            SelectClick?.Invoke(null, Method);
        }

        /// <summary>
        /// 根据Method 设置热键提示
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private string GetHotKey(Int64 value)
        {
            List<Key> hotkeys = Api.HotkeyService.Keys;
            // With no hotkey list loaded, no hint is shown.
            if (hotkeys == null)
                return "";
            switch (value)
            {
                // Codes 100000 to 100003 map to list positions 3 to 6, and 100005 maps to position
                // 7. For example, 100002 reads hotkeys[5]. The list needs at least eight keys for
                // these indexes.
                case 100000L:
                    return Formater.GetHotKeyString(hotkeys[3]);

                case 100001L:
                    return Formater.GetHotKeyString(hotkeys[4]);
                case 100002L:
                    return Formater.GetHotKeyString(hotkeys[5]);
                case 100003L:
                    return Formater.GetHotKeyString(hotkeys[6]);
                case 100005L:
                    return Formater.GetHotKeyString(hotkeys[7]);

                // This covers 100004 and any other code.
                default:
                    return "";
            }
        }
    }
}
