/*
 * Settings screen for the weighing-scale device. On load it lists the machine's serial ports and
 * copies the current port, on/off state and scale type from Api.WeightService into the controls.
 * Save writes the controls back into the service and asks it to persist them; Preview starts
 * weighing on the chosen port and moves to the preview page. The Esc key and the back button both
 * return to the shop page, with Esc acting only while this view is loaded.
 */
using System;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.IO.Ports;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using Raldalin.RetailPos.Interface;
using Raldalin.RetailPos.Style;
using static Raldalin.RetailPos.Interface.Api;
using Raldalin.RetailPos.Common;

namespace Raldalin.RetailPos.UI
{
    /// <summary>
    /// ParaWeightDevView.xaml 的交互逻辑
    /// </summary>
    public partial class ParaWeightDevView : UserControl
    {
        #region 构造函数

        public ParaWeightDevView()
        {
            InitializeComponent();

            // Data is reloaded on every load, so values changed in the service elsewhere show up
            // when the page is revisited.
            this.Loaded += (s, e) =>
            {
                GetData();
                IsAlive = true;
            };
            this.Unloaded += (s, e) =>
            {
                IsAlive = false;
            };

            // KeyEventCenter.EscPressed is static and this handler stays subscribed after unload;
            // the IsAlive check keeps a view that is off screen from navigating.
            KeyEventCenter.EscPressed += (s, e) =>
            {
                if (!IsAlive)
                    return;

                Back_Click(null, null);
            };
        }

        private bool IsAlive { get; set; }

        #endregion

        #region 控件声明

        /// <summary>
        /// Defaults to true, so the box shows checked until GetData copies Api.WeightService.IsOn.
        /// </summary>
        public static DependencyProperty IsOpenProperty = DependencyProperty.Register("IsOpen", typeof(bool),
                typeof(ParaWeightDevView), new PropertyMetadata(true));

        public static DependencyProperty PortCollectionProperty = DependencyProperty.Register("PortCollection", typeof(ObservableCollection<string>),
                typeof(ParaWeightDevView), new PropertyMetadata(null));

        #endregion

        #region Public Properties

        /// <summary>
        /// 获取该页对应的Region名称
        /// </summary>
        /// <returns></returns>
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

        /// <summary>
        /// 当前View名称
        /// </summary>
        /// <returns></returns>
        public static object CurrentView()
        {
            var methodInfo = new StackTrace().GetFrame(1).GetMethod();
            return new RegionView<ParaWeightDevView>("MainContent", methodInfo.ReflectedType.Name);
        }

        /// <summary>
        /// 是否启用称重秤
        /// </summary>
        public bool IsOpen
        {
            get { return (bool)GetValue(IsOpenProperty); }
            set { SetValue(IsOpenProperty, value); }
        }

        /// <summary>
        /// 串口集合
        /// </summary>
        public ObservableCollection<string> PortCollection
        {
            get { return (ObservableCollection<string>)GetValue(PortCollectionProperty); }
            set { SetValue(PortCollectionProperty, value); }
        }

        #endregion

        #region 控件事件

        /// <summary>
        /// 保存事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Submit_Click(object sender, RoutedEventArgs e)
        {
            // The port is taken from the combo's text, so a typed name that is not in
            // PortCollection is saved as is.
            Api.WeightService.Port = CbPort.Text;
            Api.WeightService.IsOn = IsOpen;
            // The selected index is cast to ScaleType, so the order of the scale combo's items
            // must match the enum's value order; GetData uses the reverse cast.
            Api.WeightService.CurrentScale = (ScaleType)CbScale.SelectedIndex;

            Api.WeightService.SaveWeightDevSetting();

            MessageCenter.ShowMessage(NoticeDatas.TipSaveSucceed);
        }

        private void Back_Click(object sender, RoutedEventArgs e)
        {
            NavService.NavigateToPage<ShopView>();
        }

        /// <summary>
        /// 获取配置数据
        /// </summary>
        private void GetData()
        {
            // The port list is built only the first time; later loads of the same instance keep
            // it, so ports plugged in since then do not appear.
            if (PortCollection == null)
            {
                PortCollection = new ObservableCollection<string>();

                string[] ports = SerialPort.GetPortNames();
                // Sorting is by string, so COM10 comes before COM3.
                Array.Sort(ports);

                foreach (string port in ports)
                {
                    PortCollection.Add(port);
                }
            }

            IsOpen = Api.WeightService.IsOn;
            CbPort.Text = Api.WeightService.Port;
            CbScale.SelectedIndex = (int)Api.WeightService.CurrentScale;
        }

        /// <summary>
        /// 预览
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Preview_Click(object sender, RoutedEventArgs e)
        {
            if (string.IsNullOrEmpty(CbPort.Text) || !IsOpen)
                return;

            try
            {
                // If StartWeight throws, its message is shown and navigation to the preview page
                // is skipped.
                Api.WeightService.StartWeight(CbPort.Text);

                NavService.NavigateToPage<ParaWeightPreviewView>();
            }
            catch (Exception ex)
            {
                MessageCenter.ShowCautionMessage(ex.Message);
            }
        } 

        #endregion
    }
}
