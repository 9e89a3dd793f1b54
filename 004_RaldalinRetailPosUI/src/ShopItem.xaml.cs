/*
 * A clickable shop tile that shows a Title and a Logo through dependency properties. Its button
 * click is raised again as the PressClick event, with the control itself as the sender.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Raldalin.RetailPos.Interface;

namespace Raldalin.RetailPos.UI
{
    /// <summary>
    /// ShopItem.xaml 的交互逻辑
    /// </summary>
    public partial class ShopItem : UserControl
    {
        /// <summary>
        /// Shows the placeholder 名称 until a title is set or bound.
        /// </summary>
        public static DependencyProperty TitleProperty =
                DependencyProperty.Register("Title", typeof(string), typeof(ShopItem), new PropertyMetadata("名称"));

        /// <summary>
        /// Falls back to ImageHelper.DefaultProductImage when no logo is supplied.
        /// </summary>
        public static DependencyProperty LogoProperty =
            DependencyProperty.Register("Logo", typeof(ImageSource), typeof(ShopItem), new PropertyMetadata(ImageHelper.DefaultProductImage));

        public ShopItem()
        {
            InitializeComponent();

        }

        public string Title
        {
            get { return (string)GetValue(TitleProperty); }
            set { SetValue(TitleProperty, value); }
        }

        public ImageSource Logo
        {
            get { return (ImageSource)GetValue(LogoProperty); }
            set { SetValue(LogoProperty, value); }
        }

        public event EventHandler PressClick;


        private void Btn_Click(object sender, RoutedEventArgs e)
        {
            // With no subscribers the click does nothing; handlers receive EventArgs.Empty, so the
            // tile must be identified from the sender.
            if (PressClick != null)
                PressClick.Invoke(this, EventArgs.Empty);
        }


    }
}
