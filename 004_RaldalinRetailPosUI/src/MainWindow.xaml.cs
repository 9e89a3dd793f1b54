/*
 * Hosts the POS shell window: the constructor stores the injected navigation service in the shared
 * Api, opens the login page and subscribes to shared ERP events for notices, tips and login. Keys
 * pressed anywhere in the window are passed to the hotkey service, messages and confirmations go
 * out through a Prism interaction request, and closing the window ends the process.
 */
using Prism.Interactivity.InteractionRequest;
using Prism.Regions;
using Raldalin.RetailPos.Common.Enums;
using Raldalin.RetailPos.Interface;
using Raldalin.RetailPos.UI.ViewModels;
using System;
using System.Windows;
using System.Windows.Input;
using Common = Raldalin.RetailPos.Common;

namespace Raldalin.RetailPos.UI
{
    public partial class MainWindow : Window
    {
        public MainWindow(INavigationService navigationService)
		{
			InitializeComponent();

			// Created before any navigation so that pages shown from here on can raise
			// notifications through this request.
			this.NotificationRequest = new InteractionRequest<INotification>();
			// Stored in the static Api so that other views, such as the pay pages, can navigate
			// through the same service.
			Api.NavService = navigationService;
			Api.NavService.NavigateToPage<LoginView>(true);
            this.Loaded += (s, e) => {
                // ActualWidth and ActualHeight are still zero before layout, so the Viewbox size
                // is read only once the window has loaded.
                Common.ScreenPara.ViewBoxWidth = MyViewbox.ActualWidth;
                Common.ScreenPara.ViewBoxHeight = MyViewbox.ActualHeight;

            };

            // Notices show in the notice strip; a new mini-app order's tip (MqHelper → NoticeService) is shown as a notice.
            ErpEventCenter.NoticeShowed += (s, e) => Dispatcher.Invoke(() => Api.NavService.NavigateToPage<NoticeView>());
            // Each tip becomes an INFO notice and keeps its auto-close flag and period.
            ErpEventCenter.TipShowed += (s, tip) => Api.NoticeService.ShowMessage(new Common.NoticeInfo { Message = tip.Message, Type = NoticeType.INFO, IsAutoClose = tip.IsAutoClose, Period = tip.Period });

            // The second window is shown only for the second-screen customer display and only if one was stored
            // under "SecondWindow". The main window is then re-activated so keyboard focus, and
            // with it the hotkeys, stays on the main window.
            ErpEventCenter.Logined += (s, e) =>
            {
                // For any other screen type, login does not show the second window.
                if (Api.SecondScreenService.ScreenType == CustomerScreenType.SecondScreenForCustomer)
                {
                    var secondWindow = Application.Current.Properties["SecondWindow"] as Window;
                    if (secondWindow != null)
                    {
                        secondWindow.Show();
                        Application.Current.MainWindow.Activate();
                    }
                }

               

            };
        }



        bool IsLogin { get; set; }



        /// <summary>
        /// Preview runs before child controls see the key; the hotkey result is discarded and
        /// e.Handled is left unset, so the key still reaches the focused control.
        /// </summary>
        private void MainWindow_PreviewKeyDown(object sender, KeyEventArgs e)
        {            
            Api.HotkeyService.IsGlobalHotKey(KeyBoardHelper.GetRealKey(e));
        }

        #region Notification
        /// <summary>
        /// The default is null; the constructor sets a new request, so the Raise calls below assume
        /// construction has finished.
        /// </summary>
        public static DependencyProperty NotificationRequestProperty = DependencyProperty.Register("NotificationRequest",
                typeof(InteractionRequest<INotification>),
                typeof(MainWindow), new PropertyMetadata(null));


        public InteractionRequest<INotification> NotificationRequest
        {
            get { return (InteractionRequest<INotification>)GetValue(NotificationRequestProperty); }
            set { SetValue(NotificationRequestProperty, value); }
        }

        /// <summary>
        /// The time value is passed to the notification, whose use of it is decided by the view
        /// that handles the request.
        /// </summary>
        public void RaiseNotification(string msg, int time)
        {
            this.NotificationRequest.Raise(
                new RaldalinNotification { Time = time, Content = msg });
        }
        public void RaiseNotification(string msg, Action<INotification> callback)
        {
            this.NotificationRequest.Raise(
                new RaldalinNotification { Content = msg }, callback);
        }
        public void RaiseConfirmation(string msg, Action<INotification> callback)
        {
            this.NotificationRequest.Raise(
                new RaldalinConfirmation { Content = msg }, callback);
        }
        /// <summary>
        /// This overload takes a confirmation the caller has already built, so it can set more than
        /// the content.
        /// </summary>
        public void RaiseConfirmation(RaldalinConfirmation msg, Action<INotification> callback)
        {
            this.NotificationRequest.Raise(
                msg, callback);
        }
        #endregion Notification
        private void Window_Closed(object sender, EventArgs e)
        {
            // Ends the whole process with code 0, so any open second window or running threads
            // stop too.
            Environment.Exit(0);
        }
    }
}
