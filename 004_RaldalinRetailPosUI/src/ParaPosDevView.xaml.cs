/*
 * Builds the POS device connection page. On load it sets Port to a fixed value and Ip to the
 * machine's first IPv4 address. It then renders a QR code that packs those two values with the
 * logged-in store's id, its name and the machine number. Ip and Port are dependency properties so
 * the XAML can show them, and back and Esc return to ShopView.
 */
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Windows;
using Raldalin.RetailPos.Interface;
using static Raldalin.RetailPos.Interface.Api;
using Raldalin.Pay;
using Raldalin.RetailPos.Common;

namespace Raldalin.RetailPos.UI
{
    /// <summary>
    /// ParaPosDevView.xaml 的交互逻辑
    /// </summary>
    public partial class ParaPosDevView
    {
        #region DependencyProperty

        /// <summary>
        /// These defaults are visible only until GetData runs, because Loaded overwrites both
        /// properties.
        /// </summary>
        public static DependencyProperty IpProperty =
            DependencyProperty.Register("Ip", typeof(string), typeof(ParaPosDevView),
                new PropertyMetadata("192.168.0.1"));

        public static DependencyProperty PortProperty =
            DependencyProperty.Register("Port", typeof(string), typeof(ParaPosDevView),
                new PropertyMetadata("80"));

        #endregion
        public ParaPosDevView()
        {
            InitializeComponent();
            Loaded += (s, e) =>
            {
                IsAlive = true;
                GetData();
            };
            Unloaded += (s, e) =>
            {
                IsAlive = false;
            };
            // IsAlive gates this shared event, so only the loaded instance navigates back.
            KeyEventCenter.EscPressed += (s, e) =>
            {
                if (!IsAlive) return;
                Back_Click(null, null);
            };
        }

        private bool IsAlive { get; set; }

        public static object[] GetViews()
        {
            return new object[]
            {
                new RegionView<MainLayout>("LayoutRegion", "MainLayout"),
                new RegionView<HeadBar>("HeaderRegion", "Header"),
                new RegionView<NavigationBar>("NavigationRegion", "Navigation"),
                CurrentView()
            };
        }

        public static object CurrentView()
        {
            // Frame 1 is the caller, so from GetViews the region name resolves to ParaPosDevView.
            var method = new StackTrace().GetFrame(1).GetMethod();
            return new RegionView<ParaPosDevView>("MainContent", method.ReflectedType.Name);
        }

        #region properties

        public string Ip
        {
            get { return (string) GetValue(IpProperty); }
            set { SetValue(IpProperty, value); }
        }

        public string Port
        {
            get { return (string) GetValue(PortProperty); }
            set { SetValue(PortProperty, value); }
        }

        #endregion

        private void Back_Click(object sender, RoutedEventArgs e)
        {
            NavService.NavigateToPage<ShopView>();
        }

        private void GetData()
        {
            // Port must be set before the QR text is built, because that text reads the property
            // rather than a local value.
            Port = "3034";
            // FirstOrDefault returns null when no IPv4 address is found, and Ip is then left
            // empty.
            Ip = DnsHelper.GetIpv4Address().FirstOrDefault()?.ToString() ?? string.Empty;

            // The payload is five fields joined by '|': ip, port, store id, store name and machine
            // number. It requires a logged-in user with a store, which is read through
            // Api.LoginService.
            Bitmap codeInfo = QrCoderHelper.GeneratorQR(Ip+"|"+Port+"|"+ Api.LoginService.CurrentLoginUserInfo.Store.Id+"|"+ Api.LoginService.CurrentLoginUserInfo.Store.StoreName+"|"+ Api.LoginService.CurrentLoginUserInfo.MachineNo);
            // Converts the GDI+ Bitmap into a WPF image source for the Qrcode control.
            Qrcode.Source = QrCoderHelper.BitmapToBitmapImage(codeInfo);
        }

    }
}
