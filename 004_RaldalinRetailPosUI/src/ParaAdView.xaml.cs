/*
 * Shows and saves the customer-display settings: whether the display is on, the ad rotation
 * period, the display type and, for the serial type, the port settings. On Loaded, GetData copies
 * the current service values into the controls, and IsAlive is set so the Esc handler acts only
 * while the page is shown. Submit_Click checks the numeric serial fields, saves the screen info,
 * saves the serial settings only for the serial type when switched on, and then returns to
 * ShopView. GetViews and CurrentView build the region registrations that place this page in the
 * main layout.
 */
using Raldalin.RetailPos.Common;
using Raldalin.RetailPos.Common.Enums;
using Raldalin.RetailPos.Common.Models;
using Raldalin.RetailPos.Interface;
using static Raldalin.RetailPos.Interface.Api;
using System;
using System.Collections.ObjectModel;
using System.IO.Ports;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Diagnostics;

namespace Raldalin.RetailPos.UI
{
    /// <summary>
    /// 系统设置-》通用设置-》其他设置
    /// </summary>
    public partial class ParaAdView
    {
        #region DependencyProperty
        /// <summary>
        /// 是否打开
        /// </summary>
        public static DependencyProperty IsOpenProperty = DependencyProperty.Register(
            "IsOpen", typeof(bool), typeof(ParaAdView), new PropertyMetadata(true));
        /// <summary>
        /// 端口集合
        /// </summary>
        public static DependencyProperty PortCollectionProperty = DependencyProperty.Register(
            "PortCollection", typeof(ObservableCollection<string>), typeof(ParaAdView), new PropertyMetadata(null));
        #endregion

        #region Properties
        /// <summary>
        /// 是否打开
        /// </summary>
        public bool IsOpen
        {
            get { return (bool)GetValue(IsOpenProperty); }
            set { SetValue(IsOpenProperty, value); }
        }
        /// <summary>
        /// 端口集合
        /// </summary>
        public ObservableCollection<string> PortCollection
        {
            get { return (ObservableCollection<string>)GetValue(PortCollectionProperty); }
            set { SetValue(PortCollectionProperty, value); }
        }
        #endregion

        #region ctor
        public ParaAdView()
        {
            InitializeComponent();
            Loaded += (s, e) =>
            {
                GetData();
                IsAlive = true;
            };

            Unloaded += (s, e) =>
            {
                IsAlive = false;
            };
            // The handler is attached once for each instance. Because of the IsAlive check,
            // pressing Esc after Unloaded does nothing instead of navigating.
            KeyEventCenter.EscPressed += (s, e) =>
            {
                if (!IsAlive)
                    return;

                Back_Click(null, null);
            };
        }
        /// <summary>
        /// 当前页面是否还开启
        /// </summary>
        private bool IsAlive { get; set; }
        #endregion

        public static object[] GetViews()
        {
            return new object[]
            {
                //主布局
                new RegionView<MainLayout>("LayoutRegion","MainLayout"),
                new RegionView<HeadBar>("HeaderRegion", "Header"),
                new RegionView<NavigationBar>("NavigationRegion", "Navigation"),
                CurrentView()
            };
        }

        /// <summary>
        /// 获取自己注入的TabView
        /// </summary>
        public static object CurrentView()
        {
            // Frame 1 is the method that called CurrentView, so the region name comes from the
            // caller's class. When it is called from GetViews, ownerName is "ParaAdView".
            MethodBase method = new StackTrace().GetFrame(1).GetMethod();
            Type type = method.ReflectedType;
            string ownerName = type.Name;
            //当前区域
            return new RegionView<ParaAdView>("MainContent", ownerName);
        }

        #region Click
        /// <summary>
        /// 点击保存按钮
        /// </summary>
        private void Submit_Click(object sender, RoutedEventArgs e)
        {
            #region 屏显设置
            int number;
            // The number is checked only for the serial type (index 1) while the display is on,
            // and the parsed value is discarded. For example, "9600" and "8" pass, but "96OO"
            // shows the warning and nothing is saved.
            if (CbType.SelectedIndex == 1 && IsOpen &&
                (!int.TryParse(CbBaudRate.Text, out number) || !int.TryParse(CbDataBit.Text, out number)))
            {
                MessageCenter.ShowCautionMessage("波特率和数据位必须是数字");
                return;
            }
            // With no period selected, AdPeriod falls back to 5. Index 0 maps to the second
            // screen, and any other index, including -1, maps to the ESC/POS type.
            CustomerScreenInfo model = new CustomerScreenInfo()
            {
                IsOn = IsOpen,
                AdPeriod = CbPeriod.SelectedIndex == -1 ? 5 : (int)CbPeriod.SelectedValue,
                ScreenType =  CbType.SelectedIndex == 0? CustomerScreenType.SecondScreenForCustomer: CustomerScreenType.EscPosCustomerScreen
            };
            // Both numeric boxes are checked above, so the serial save below does not throw
            // after the screen info is saved.
            Api.SecondScreenService.SaveScreenInfo(model);

            #region 串口设置
            // This uses the same condition as the check above, so SaveSerialSetting only sees
            // boxes that have already parsed as integers.
            if (CbType.SelectedIndex == 1 && IsOpen)
            {
                SaveSerialSetting();
            }
            #endregion
            #endregion

            // The success message is shown before navigating away.
            MessageCenter.ShowMessage(NoticeDatas.TipSaveAndRestartSucceed);

            NavService.NavigateToPage<ShopView>(true);
        }
        /// <summary>
        /// 返回按钮
        /// </summary>
        private void Back_Click(object sender, RoutedEventArgs e)
        {
            NavService.NavigateToPage<ShopView>(true);
        }
        #endregion

        void GetData()
        {
            // The index mapping here mirrors the one used in Submit_Click: the second screen is
            // index 0 and every other type is index 1.
            IsOpen = Api.SecondScreenService.IsOn;
            CbPeriod.SelectedValue = Api.SecondScreenService.AdPeriod;
            CbType.SelectedIndex = Api.SecondScreenService.ScreenType == CustomerScreenType.SecondScreenForCustomer ? 0 : 1;

            #region 获取数据
            #region 可用端口
            // The port list is filled only once for each instance, so reopening the page keeps the
            // first snapshot. The culture-based string sort puts "COM10" before "COM2".
            if (PortCollection == null)
            {
                PortCollection = new ObservableCollection<string>();

                string[] ports = SerialPort.GetPortNames();
                Array.Sort(ports);

                foreach (string port in ports)
                {
                    PortCollection.Add(port);
                }
            }
            #endregion
            //串口设置
            SerialSettings settings = Api.SerialService.SerialSetting();
            // Each value is assigned through Text instead of a selection, so a saved port or value
            // that is missing from the list still shows.
            CbPort.Text = settings.Port;
            CbBaudRate.Text = settings.BaudRate.ToString();
            CbParity.Text = DataConverter.ParityToString(settings.Parity);
            CbDataBit.Text = settings.DataBit.ToString();
            CbStopBit.Text = DataConverter.StopBitToString(settings.StopBit);
            CbHandshake.Text = DataConverter.HandshakeToString(settings.TransmissionProtocol);
            #endregion
        }

        /// <summary>
        /// 保存串口设置
        /// </summary>
        private void SaveSerialSetting()
        {
            // Every service property is assigned first, and only then does SaveSerialSetting
            // persist them together.
            Api.SerialService.Port = CbPort.Text;
            // The boxes are editable; Submit_Click has already checked that both hold integers.
            Api.SerialService.BaudRate = Convert.ToInt32(CbBaudRate.Text);
            Api.SerialService.Parity = DataConverter.StringToParity(CbParity.Text);
            Api.SerialService.DataBit = Convert.ToInt32(CbDataBit.Text);
            Api.SerialService.StopBit = DataConverter.StringToStopBit(CbStopBit.Text);
            Api.SerialService.TransmissionProtocol = DataConverter.StringToHandshake(CbHandshake.Text);

            Api.SerialService.SaveSerialSetting();
        }

        private void OpenDir_Click(object sender, RoutedEventArgs e)
        {
            // Opens Windows Explorer on the ad folder so the ad files can be managed there.
            Process.Start("explorer.exe", PathHelper.AdFolder);
        }
    }
}
