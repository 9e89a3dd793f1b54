using CommonServiceLocator;
using GalaSoft.MvvmLight.Ioc;
using Raldalin.RetailPos.UI.ViewModel;

namespace Raldalin.RetailPos.UI.ViewModel
{
    /// <summary>
    /// This class contains static references to all the view models in the
    /// application and provides an entry point for the bindings.
    /// </summary>
    public class ViewModelLocator
    {
        public ViewModelLocator()
        {
            // The provider has to be set before Main is read, because ServiceLocator.Current
            // resolves MainViewModel through SimpleIoc.Default.
            ServiceLocator.SetLocatorProvider(() => SimpleIoc.Default);

            SimpleIoc.Default.Register<MainViewModel>();
        }

        public MainViewModel Main
        {
            get
            {
                return ServiceLocator.Current.GetInstance<MainViewModel>();
            }
        }

        public static void Cleanup()
        {
        }
    }
}
