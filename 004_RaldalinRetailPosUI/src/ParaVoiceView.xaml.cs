/*
 * A WPF page for the voice-broadcast setting. On Loaded it reads the on/off flag from the voice
 * service into IsOpen. Submit saves that flag and shows a success or caution message. Play speaks
 * the text held in a button's Tag. IsAlive follows Loaded and Unloaded so the shared Esc handler
 * only navigates back to ShopView while this page is shown.
 */
using Raldalin.RetailPos.Interface;
using static Raldalin.RetailPos.Interface.Api;
using System;
using System.Windows;
using System.Windows.Controls;

namespace Raldalin.RetailPos.UI
{
    /// <summary>
    /// ParaVoiceView.xaml 的交互逻辑
    /// </summary>
    public partial class ParaVoiceView : UserControl
    {
        /// <summary>
        /// 是否开启语音播报
        /// </summary>
        public static DependencyProperty IsOpenProperty = DependencyProperty.Register("IsOpen", typeof(bool), typeof(ParaVoiceView), new PropertyMetadata(true));

        public ParaVoiceView()
        {
            InitializeComponent();
            this.Loaded += (s, e) =>
            {
                IsAlive = true;
                GetSetting();
            };
            this.Unloaded += (s, e) =>
            {
                IsAlive = false;
            };
            // This subscription is on a static event and stays in place after unload, so the
            // IsAlive check keeps an unloaded instance from navigating.
            KeyEventCenter.EscPressed += (s, e) =>
            {
                if (!IsAlive) return;
                // Nulls are passed because Back_Click never reads its arguments.
                Back_Click(null, null);
            };
        }

        private bool IsAlive { get; set; }

        public void GetSetting()
        {
            IsOpen = Api.VoiceService.GetVoiceSetting();
        }

        public bool IsOpen
        {
            get
            {
                return (bool)GetValue(IsOpenProperty);
            }
            set
            {
                SetValue(IsOpenProperty, value);
            }
        }

        private void Submit_Click(object sender, RoutedEventArgs e)
        {
            //持久化
            if (Api.VoiceService.SaveVoiceSetting(IsOpen))
            {
                MessageCenter.ShowSucceedMessage("保存成功");
            }
            else
            {
                MessageCenter.ShowCautionMessage("保存失败");
            }
        }

        private void Back_Click(object sender, RoutedEventArgs e)
        {
            NavService.NavigateToPage<ShopView>(true, null);
        }

        public static object[] GetViews()
        {
            // Three shared layout parts plus this page, which CurrentView places in MainContent.
            return new object[] {
                new RegionView<MainLayout>("LayoutRegion", "MainLayout"),
                new RegionView<HeadBar>("HeaderRegion", "Header"),
                new RegionView<NavigationBar>("NavigationRegion", "Navigation"),
                CurrentView()
        };
        }
        public static object CurrentView()
        {
            return new RegionView<ParaVoiceView>("MainContent", "ParaVoiceView");
        }

        private void Play_Click(object sender, RoutedEventArgs e)
        {
            Button btn = (Button)sender;
            // If Tag is not a string this gives null.
            string voice = btn.Tag as string;
            try
            {
                Api.VoiceService.SpeechSynthesis(voice);
            }
            catch (Exception)
            {
                MessageCenter.ShowCautionMessage("该操作系统暂不支持语音播报。");
            }
        }

    }
}
