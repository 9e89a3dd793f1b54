/*
 * Lets the cashier look up a member by phone or member number and open that member's details.
 * Loaded clears Keyword and Message, focuses TbCode and sets IsAlive, and Unloaded clears IsAlive.
 * Pressing Enter in TbCode runs Query_Click, which calls the member service. It then either
 * navigates to MemberDetailView with the member found or writes a reason into Message. Close,
 * Cancel and Esc all navigate to PayNullView and then to ShoppingCartView.
 */
using Newtonsoft.Json;
using Raldalin.RetailPos.Common;
using Raldalin.RetailPos.Interface;
using static Raldalin.RetailPos.Interface.Api;
using System;
using System.Windows;

namespace Raldalin.RetailPos.UI
{
    /// <summary>
    /// 会员选择界面
    /// </summary>
    public partial class MemberSelectView
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public MemberSelectView()
        {
            InitializeComponent();

            Loaded += (s, e) =>
            {
                Keyword = "";
                Message = "";
                TbCode.Focus();

                IsAlive = true;
            };

            Unloaded += (s, e) =>
            {
                IsAlive = false;
            };

            // This subscription is not removed when the view unloads, so the handler outlives the
            // view; the IsAlive check keeps a hidden instance from navigating.
            KeyEventCenter.EscPressed += (s, e) =>
            {
                if (IsAlive == false) return;

                this.Cancel_Click(null, null);
            };
        }

        private bool IsAlive { get; set; }

        #region 属性注入

        /// <summary>
        /// Dependency property
        /// </summary>
        public static DependencyProperty KeywordProperty = DependencyProperty.Register("Keyword", typeof(string), typeof(MemberSelectView), new PropertyMetadata(""));
        public string Keyword
        {
            get
            {
                return (string)GetValue(KeywordProperty);
            }
            set
            {
                SetValue(KeywordProperty, value);
            }
        }

        /// <summary>
        /// Dependency property
        /// </summary>
        public static DependencyProperty MessageProperty = DependencyProperty.Register("Message", typeof(string), typeof(MemberSelectView), new PropertyMetadata(""));
        public string Message
        {
            get
            {
                return (string)GetValue(MessageProperty);
            }
            set
            {
                SetValue(MessageProperty, value);
            }
        }
        #endregion

        #region Event

        private void Close_Click(object sender, EventArgs e)
        {
            // Closing takes two navigations in this order: PayNullView first, then
            // ShoppingCartView. Cancel and Esc end up here too.
            NavService.NavigateToPage<PayNullView>();

            NavService.NavigateToPage<ShoppingCartView>();
        }

        private void Cancel_Click(object sender, EventArgs e)
        {
            Close_Click(null, null);
        }

        private void New_Click(object sender, RoutedEventArgs e)
        {
            NavService.NavigateToPage<MemberAddView>();
        }
        #endregion
        private void TbCode_KeyUp(object sender, System.Windows.Input.KeyEventArgs e)
        {
            if (e.Key == System.Windows.Input.Key.Return)
            {
                Query_Click(null, null);
            }
        }

        private void Query_Click(object sender, RoutedEventArgs e)
        {
            // Only the exact empty string counts as missing input (please enter phone or member
            // number); any other text, spaces included, is sent to the service.
            if (Keyword == "")
            {
                Message = "请输入手机号或会员号";
            }
            else
            {
                FindMemberByKeyWordRequestModel request = new FindMemberByKeyWordRequestModel();
                // The search is limited to the company of the logged-in user, so
                // CurrentLoginUserInfo must be set before a query runs.
                request.CompanyId = Api.LoginService.CurrentLoginUserInfo.CompanyId;
                request.KeyWord = Keyword;
                // The call returns its result directly, so the lookup runs on the UI thread before
                // the next line.
                var result = Api.MemberService.FindMemberByKeyWord(request);
                if (result != null && result.Successed)
                {
                    if (result.Data != null)
                    {
                        // A successful call with data opens MemberDetailView and hands it the
                        // member through Set; success with null data means no member matched.
                        var page = NavService.NavigateToPage<MemberDetailView>();
                        page.Set(result.Data);

                    }
                    else
                    {
                        Message = "查询不到会员信息，请重新输入";
                    }
                }
                else
                {
                    // A null result or a failed call shows the service's own message, or an empty
                    // message when there is none.
                    Message = result?.Message ?? "";
                }
            }
        }
        #region Static

        public static object[] GetViews()
        {
            // PayLayout fills PayRegion and this view fills PayContent.
            return new object[]
            {
                new RegionView<PayLayout>("PayRegion", "PayLayout"),//底部             
                CurrentView()
            };
        }

        public static object CurrentView()
        {
            return new RegionView<MemberSelectView>("PayContent", "MemberSelectView");
        }

        #endregion

        private void TbCode_PreviewTextInput(object sender, System.Windows.Input.TextCompositionEventArgs e)
        {
            // When RegexHelper.IsMatchInt returns true, Handled is set and WPF drops the typed
            // text; every keystroke also clears any earlier message.
            e.Handled = RegexHelper.IsMatchInt(e.Text);

            Message = "";
        }
    }
}
