/*
 * Header showing the logged-in user's store and name. Both are read again from the login service
 * whenever the bar loads and whenever a login is announced, so a new login also updates a bar
 * already on screen.
 */
using Raldalin.RetailPos.Interface;
using System.Windows;
using System.Windows.Controls;

namespace Raldalin.RetailPos.UI
{
    /// <summary>
    /// 页头：当前门店与收银员
    /// </summary>
    public partial class HeadBar : UserControl
    {
        public static readonly DependencyProperty StoreNameProperty = DependencyProperty.Register("StoreName", typeof(string), typeof(HeadBar), new PropertyMetadata(""));
        public static readonly DependencyProperty UserNameProperty = DependencyProperty.Register("UserName", typeof(string), typeof(HeadBar), new PropertyMetadata(""));

        public HeadBar()
        {
            InitializeComponent();
            Loaded += (s, e) => Show();
            ErpEventCenter.Logined += (s, e) => Show();
        }

        public string StoreName
        {
            get { return (string)GetValue(StoreNameProperty); }
            set { SetValue(StoreNameProperty, value); }
        }

        public string UserName
        {
            get { return (string)GetValue(UserNameProperty); }
            set { SetValue(UserNameProperty, value); }
        }

        private void Show()
        {
            var user = Api.LoginService.CurrentLoginUserInfo;
            // The reads are null-conditional, so with no user or store both texts become null
            // instead of throwing.
            StoreName = user?.Store?.StoreName;
            UserName = user?.UserName;
        }
    }
}
