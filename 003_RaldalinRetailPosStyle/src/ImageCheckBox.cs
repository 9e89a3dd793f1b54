using System.Windows.Controls;

namespace Raldalin.RetailPos.Style
{
    /// <summary>
    /// Check box drawn as an image toggle.
    /// </summary>
    public class ImageCheckBox : CheckBox
    {
    }
}
