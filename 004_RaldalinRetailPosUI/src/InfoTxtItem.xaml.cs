/*
 * A read-only label control that shows a title, a text value and a unit. Each is a string
 * dependency property that starts empty, so any part left unset shows blank. The code does nothing
 * beyond loading its XAML, so all values come from bindings or from setters called after
 * construction.
 */
using System.Windows;
using System.Windows.Controls;
using Raldalin.RetailPos.Interface;

namespace Raldalin.RetailPos.UI
{
    /// <summary>
    /// InfoTxtItem.xaml 的交互逻辑
    /// </summary>
    public partial class InfoTxtItem : UserControl
    {
        #region 依赖属性
        public static DependencyProperty TitleProperty =
           DependencyProperty.Register("Title", typeof(string), typeof(InfoTxtItem), new PropertyMetadata(""));
        public string Title
        {
            get { return (string)GetValue(TitleProperty); }
            set { SetValue(TitleProperty, value); }
        }
        public static DependencyProperty TxtProperty =
         DependencyProperty.Register("Txt", typeof(string), typeof(InfoTxtItem), new PropertyMetadata(""));

        public string Txt
        {
            get { return (string)GetValue(TxtProperty); }
            set { SetValue(TxtProperty, value); }
        }
        public static DependencyProperty UnitProperty =
        DependencyProperty.Register("Unit", typeof(string), typeof(InfoTxtItem), new PropertyMetadata(""));
        public string Unit
        {
            get { return (string)GetValue(UnitProperty); }
            set { SetValue(UnitProperty, value); }
        }
        #endregion

        #region 构造
        public InfoTxtItem()
        {
            InitializeComponent();
        }
        #endregion
    }
}
