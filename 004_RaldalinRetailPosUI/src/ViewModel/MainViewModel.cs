using GalaSoft.MvvmLight;

namespace Raldalin.RetailPos.UI.ViewModel
{
    /// <summary>
    /// 主窗口视图模型，由 ViewModelLocator 提供
    /// </summary>
    public class MainViewModel : ViewModelBase
    {
    }
}
