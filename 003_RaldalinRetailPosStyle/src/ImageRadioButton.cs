using System.Windows.Controls;

namespace Raldalin.RetailPos.Style
{
    /// <summary>
    /// Radio button drawn as an image option.
    /// </summary>
    public class ImageRadioButton : RadioButton
    {
    }
}
