/*
 * Edits the server connection settings (host, scheme and port), which are held in three dependency
 * properties for binding. On every load GetData copies the current UrlHelper values into those
 * properties and maps the scheme onto the combo box. Submit calls Save, which maps the combo
 * selection back to a scheme and writes all three values both to SettingHelper.Setting, persisted
 * by SaveConfig, and to UrlHelper. The success message says the change takes effect after a
 * restart. Back and Esc, while the view is loaded, return to ShopView.
 */
using System.Windows;
using System.Windows.Controls;
using Raldalin.RetailPos.Interface;
using static Raldalin.RetailPos.Interface.Api;

namespace Raldalin.RetailPos.UI
{
    /// <summary>
    /// ParaSettingView
    /// </summary>
    public partial class ParaSettingView : UserControl
    {      
        public ParaSettingView()
        {
            InitializeComponent();
           
            Loaded += (s, e) =>
            {
                IsAlive = true;
                // Reloading on each Loaded discards unsaved edits whenever the view is shown
                // again.
                GetData();
            };

            Unloaded += (s, e) =>
            {
                IsAlive = false;
            };
            KeyEventCenter.EscPressed += (s, e) =>
            {
                if (!IsAlive) return;
                Back_Click(null, null);
            };
        }

        private bool IsAlive { get; set; }

        #region 继承
        
            /// <summary>
            /// GetViews
            /// </summary>
            public static object[] GetViews()
            {
                object[] objs = {
                new RegionView<MainLayout>("LayoutRegion", "MainLayout"),
                new RegionView<HeadBar>("HeaderRegion", "Header"),
                new RegionView<NavigationBar>("NavigationRegion","Navigation"),
                CurrentView()
                 };

                return objs;
            }
            /// <summary>
            /// CurrentView
            /// </summary>
            public static object CurrentView()
            {
                // Frame 1 is the method that called CurrentView, and its declaring type's name
                // becomes the region name; called from this class's GetViews, the name is
                // "ParaSettingView".
                var m = new System.Diagnostics.StackTrace().GetFrame(1).GetMethod();
                return new RegionView<ParaSettingView>("MainContent", m.ReflectedType.Name);//当前选项
            }

            public static readonly DependencyProperty ServerUrlProperty =
                DependencyProperty.Register("ServerUrl", typeof(string), typeof(ParaSettingView),
                                        new PropertyMetadata(""));

            public string ServerUrl
            {
                get { return (string)GetValue(ServerUrlProperty); }
                set { SetValue(ServerUrlProperty, value); }
            }
            public static readonly DependencyProperty SchemaProperty =
                DependencyProperty.Register("Schema", typeof(string), typeof(ParaSettingView), new PropertyMetadata(""));

            public string Schema
            {
                get { return (string)GetValue(SchemaProperty); }
                set { SetValue(SchemaProperty, value); }
            }

            /// <summary>
            /// Port shows 443 only until GetData overwrites it with UrlHelper.UrlPort.
            /// </summary>
            public static readonly DependencyProperty PortProperty = DependencyProperty.Register("Port", typeof(int), typeof(ParaSettingView), new PropertyMetadata(443));

            public int Port
            {
                get { return (int)GetValue(PortProperty); }
                set { SetValue(PortProperty, value); }
            }
        #endregion


        /// <summary>
        /// 后退按钮
        /// </summary>
        private void Back_Click(object sender, RoutedEventArgs e)
        {
            Api.NavService.NavigateToPage<ShopView>();      
        }
        
        /// <summary>
        /// 保存
        /// </summary>
        private void Submit_Click(object sender, RoutedEventArgs e)
        {          
            // Save's outcome is not checked, so the success message appears whenever Save returns
            // without throwing.
            Save();
            MessageCenter.ShowSucceedMessage("保存成功，重启后生效！");
        }

        /// <summary>
        /// 获取控制器配置参数
        /// </summary>
        public void GetData()
        {
            ServerUrl = UrlHelper.UrlApiServer;
            Schema = UrlHelper.UrlSchema;
            Port = UrlHelper.UrlPort;            
            // Only the exact string "http" selects index 1; any other value, such as "HTTP" or an
            // empty string, selects index 0 (https).
            if (Schema == "http")
            {
                CbSchemaType.SelectedIndex = 1;
            }
            else
	        {
                CbSchemaType.SelectedIndex = 0;
            }            
        }

        /// <summary>
        /// 保存
        /// </summary>
        public void Save()
        {
            // Index 0 means "https"; any other index, including -1 when nothing is selected, saves
            // "http".
            if (CbSchemaType.SelectedIndex == 0)
            {
                Schema = "https";
            }
            else
            {
                Schema = "http";
            }
            // Both the saved settings and the live UrlHelper values are updated, and SaveConfig
            // runs last so it writes the values just assigned.
            SettingHelper.Setting.Server = ServerUrl;
            SettingHelper.Setting.Schema = Schema;
            SettingHelper.Setting.Port = Port;
            UrlHelper.UrlSchema = Schema;
            UrlHelper.UrlApiServer = ServerUrl;
            UrlHelper.UrlPort = Port;
            SettingHelper.SaveConfig();
        }
  
    }
}
