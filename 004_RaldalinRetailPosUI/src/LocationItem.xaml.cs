/*
 * A user control that exposes two string properties, Group and Txt, both empty until assigned, and
 * re-raises its Checked_Click handler as a plain Click event for code that holds the control.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace Raldalin.RetailPos.UI
{
    /// <summary>
    /// 定位组件
    /// </summary>
    public partial class LocationItem : UserControl
    {
        /// <summary>
        /// Registered with an empty-string default, so Group and Txt read as "" rather than null
        /// until set.
        /// </summary>
        public static DependencyProperty GroupProperty = DependencyProperty.Register("Group", typeof(string), typeof(LocationItem), new PropertyMetadata(""));
        public static DependencyProperty TxtProperty = DependencyProperty.Register("Txt", typeof(string), typeof(LocationItem), new PropertyMetadata(""));

        public LocationItem()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Group属性
        /// </summary>
        public string Group
        {
            get
            {
                return (string)GetValue(GroupProperty);
            }
            set
            {
                SetValue(GroupProperty, value);
            }
        }

        /// <summary>
        /// Txt属性
        /// </summary>
        public string Txt
        {
            get
            {
                return (string)GetValue(TxtProperty);
            }
            set
            {
                SetValue(TxtProperty, value);
            }
        }

        /// <summary>
        /// 选中事件
        /// </summary>
        public event EventHandler Click;

        /// <summary>
        /// Check方法
        /// </summary>
        private void Checked_Click(object sender, RoutedEventArgs e)
        {
            // Raising without a subscriber would throw, so the event fires only when a handler is
            // attached; e is passed as null, so handlers must not read it.
            if (Click != null)
            {
                Click(this, null);
            }
        }
    }
}
