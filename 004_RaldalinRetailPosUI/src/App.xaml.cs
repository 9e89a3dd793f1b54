using Autofac;
using Prism.Regions;
using Raldalin.RetailPos.Interface;
using Raldalin.RetailPos.UI.ViewModel;
using System.Windows;

namespace Raldalin.RetailPos.UI
{
    /// <summary>
    /// The program's start: settings, services, the till registration check, the container with
    /// the views and regions, then the main window (which shows the login page).
    /// </summary>
    public partial class App : Application
    {
        protected override void OnStartup(StartupEventArgs e)
        {
            base.OnStartup(e);
            SettingHelper.GetConfig();
            LogHelper.Log("Start");

            ServiceStarter.CreateServices();
            // These services' types need WPF, so they are made here rather than in CreateServices.
            Api.LanguageService = new LanguageService();
            Api.SecondScreenService = new SecondScreenService();
            Api.FlowDocumentProcessor = new LabelLineProcessor();
            Api.WeightService = new WeightService();
            Api.UpdateService = new UpdateService();

            // An unregistered till shows the registration window; a till still unregistered once it
            // closes (its exit, Alt+F4) ends the program. Until the main window shows, closing a window
            // does not end the program, so a till registered here goes on to it.
            if (!Api.ActiveService.CheckActiveState())
            {
                ShutdownMode = ShutdownMode.OnExplicitShutdown;
                new RegisterWindow().ShowDialog();
                if (!Api.ActiveService.CheckActiveState())
                {
                    Shutdown();
                    return;
                }
            }

            IContainer container = null;
            var builder = new ContainerBuilder();
            builder.RegisterType<RegionManager>().As<IRegionManager>().SingleInstance();
            builder.Register(c => new NavigationService(c.Resolve<IRegionManager>(), container)).As<INavigationService>().SingleInstance();
            builder.RegisterType<MainWindow>().SingleInstance();
            // Every view NavigationService resolves by its type.
            builder.RegisterAssemblyTypes(typeof(App).Assembly)
                .Where(t => t.IsSubclassOf(typeof(FrameworkElement)) && !t.IsSubclassOf(typeof(Window)));
            container = builder.Build();

            Resources.Add("Locator", new ViewModelLocator());
            // The region manager exists before the main window's XAML declares its regions.
            container.Resolve<IRegionManager>();
            MainWindow = container.Resolve<MainWindow>();
            // The customer display: MainWindow shows it after login when the screen type asks for it.
            if (Api.SecondScreenService.IsOn)
            {
                Properties["SecondWindow"] = new SecondWindow();
                Api.NavService.NavigateToPage<AdView>(false);
            }
            ShutdownMode = ShutdownMode.OnMainWindowClose;
            MainWindow.Show();
        }
    }
}
