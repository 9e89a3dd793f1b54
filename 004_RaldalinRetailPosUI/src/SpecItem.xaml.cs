/*
 * A selectable specification item control that keeps a checked flag, an id, a tip and a group name
 * as dependency properties, along with the spec entity it stands for. A click only ever sets
 * IsCheck to true, and the code here never sets it back to false.
 */
using Raldalin.RetailPos.Common;
using System.Windows;
using System.Windows.Controls;

namespace Raldalin.RetailPos.UI
{
    /// <summary>
    /// SpecItem.xaml 的交互逻辑
    /// </summary>
    public partial class SpecItem : UserControl
    {
        /// <summary>
        /// IsCheck starts false, and each string property defaults to its own property name until
        /// it is set.
        /// </summary>
        public static DependencyProperty IsCheckProperty = DependencyProperty.Register("IsCheck", typeof(bool), typeof(SpecItem), new PropertyMetadata(false));
        public static DependencyProperty SpecIdProperty = DependencyProperty.Register("SpecId", typeof(string), typeof(SpecItem), new PropertyMetadata("SpecId"));
        public static DependencyProperty SpecTipProperty = DependencyProperty.Register("SpecTip", typeof(string), typeof(SpecItem), new PropertyMetadata("SpecTip"));
        public static DependencyProperty GroupnameProperty = DependencyProperty.Register("Groupname", typeof(string), typeof(SpecItem), new PropertyMetadata("Groupname"));
        public SpecItem()
        {
            InitializeComponent();
        }

        //选中属性

        public bool IsCheck
        {
            get => (bool)GetValue(IsCheckProperty);
            set => SetValue(IsCheckProperty, value);
        }

        /// <summary>
        /// A click always checks the item, even one that is already checked, so a second click does
        /// not toggle it off.
        /// </summary>
        private void Select_Click(object sender, RoutedEventArgs e)
        {
            IsCheck = true;
        }

        /// <summary>
        /// 规格ID 单选框的名称
        /// </summary>
        public string SpecId
        {
            get => (string)GetValue(SpecIdProperty);
            set => SetValue(SpecIdProperty, value);
        }

        /// <summary>
        /// 规格提示语
        /// </summary>
        public string SpecTip
        {
            get => (string)GetValue(SpecTipProperty);
            set => SetValue(SpecTipProperty, value);
        }

        /// <summary>
        /// 规格群组 单选框的GroupName
        /// </summary>
        public string Groupname
        {
            get => (string)GetValue(GroupnameProperty);
            set => SetValue(GroupnameProperty, value);
        }

        /// <summary>
        /// 规格实体对象
        /// </summary>
        public SpecInfo InfoSpec { get; set; }
    }
}
