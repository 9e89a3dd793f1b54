using System.Windows;
using System.Windows.Controls;

namespace Raldalin.RetailPos.Style
{
    /// <summary>
    /// Button with a text caption (Txt); a button that sets no Content shows its Txt.
    /// </summary>
    public class ButtonEx : Button
    {
        public static readonly DependencyProperty TxtProperty = DependencyProperty.Register(
            "Txt", typeof(string), typeof(ButtonEx), new PropertyMetadata(null, OnTxtChanged));

        public string Txt
        {
            get { return (string)GetValue(TxtProperty); }
            set { SetValue(TxtProperty, value); }
        }

        private static void OnTxtChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var button = (ButtonEx)d;
            if (button.Content == null || Equals(button.Content, e.OldValue))
                button.Content = e.NewValue;
        }
    }
}
