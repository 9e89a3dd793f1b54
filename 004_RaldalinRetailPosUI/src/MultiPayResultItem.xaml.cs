/*
 * A display item that holds one payment method name and its amount as dependency properties, so
 * markup can bind to them. It has no logic beyond loading its layout.
 */
using System.Windows;
using System.Windows.Controls;

using Raldalin.RetailPos.Interface;

namespace Raldalin.RetailPos.UI
{
  public partial class MultiPayResultItem : UserControl
  {
    public string Method {
      get { return (string)GetValue(MethodProperty); }
      set { SetValue(MethodProperty, value); }
    }
    public static DependencyProperty MethodProperty = DependencyProperty.Register("Method", typeof(string), typeof(MultiPayResultItem), new PropertyMetadata(""));

    public decimal Amount {
      get { return (decimal)GetValue(AmountProperty); }
      set { SetValue(AmountProperty, value); }
    }
    /// <summary>
    /// Until set, Amount starts at zero and Method at an empty string.
    /// </summary>
    public static DependencyProperty AmountProperty = DependencyProperty.Register("Amount", typeof(decimal), typeof(MultiPayResultItem), new PropertyMetadata(decimal.Zero));

    public MultiPayResultItem()
    {
      InitializeComponent();
    }
  }
}
