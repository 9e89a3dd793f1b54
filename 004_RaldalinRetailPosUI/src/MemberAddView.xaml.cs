/*
 * Registers a new member from the pay panel. GetMsg_Click checks that the 11-character mobile
 * number does not yet belong to a member and, if it does not, asks for a verification code.
 * Enter_Click validates the form, sends a MemberCreateRequestModel with that code and the
 * logged-in store, and on success either opens card binding or closes the panel. Validation and
 * request errors appear through the bound Message property, and Reset clears the form on every
 * load.
 */
using Raldalin.RetailPos.Common;
using Raldalin.RetailPos.Interface;
using static Raldalin.RetailPos.Interface.Api;
using System;
using System.Windows;
using System.Windows.Controls;

namespace Raldalin.RetailPos.UI
{
    /// <summary>
    /// 会员新增页面
    /// </summary>
    public partial class MemberAddView : UserControl
    {
        /// <summary>
        /// These defaults are label text or sample values; Reset replaces all six on each load.
        /// </summary>
        public static DependencyProperty UserProperty = DependencyProperty.Register(
            "User",
            typeof(string),
            typeof(MemberAddView),
            new PropertyMetadata("A10001"));

        public static DependencyProperty IsMaleProperty = DependencyProperty.Register(
            "IsMale",
            typeof(bool),
            typeof(MemberAddView),
            new PropertyMetadata(true));

        public static DependencyProperty CodeProperty = DependencyProperty.Register(
            "Code",
            typeof(string),
            typeof(MemberAddView),
            new PropertyMetadata("验证码"));

        public static DependencyProperty MemberNoProperty = DependencyProperty.Register(
            "MemberNo",
            typeof(string),
            typeof(MemberAddView),
            new PropertyMetadata("会员号"));

        public static DependencyProperty TelProperty = DependencyProperty.Register(
            "Tel",
            typeof(string),
            typeof(MemberAddView),
            new PropertyMetadata("电话"));

        public static DependencyProperty MessageProperty = DependencyProperty.Register(
            "Message",
            typeof(string),
            typeof(MemberAddView),
            new PropertyMetadata("Message"));

        public MemberAddView()
        {
            InitializeComponent();
            Loaded += (s, e) =>
            {
                Reset();
                IsAlive = true;
            };
            Unloaded += (s, e) =>
            {
                IsAlive = false;
            };
            // Esc closes the panel only while this view is loaded, because EscPressed reaches
            // every subscribed page.
            KeyEventCenter.EscPressed += (s, e) =>
            {
                if (!IsAlive) return;
                Cancel_Click(null, null);
            };
        }

        private bool IsAlive { get; set; }

        #region 自定义属性模块
        public string User
        {
            get { return (string)GetValue(UserProperty); }
            set { SetValue(UserProperty, value); }
        }

        public bool IsMale
        {
            get { return (bool)GetValue(IsMaleProperty); }
            set { SetValue(IsMaleProperty, value); }
        }

        public string Code
        {
            get { return (string)GetValue(CodeProperty); }
            set { SetValue(CodeProperty, value); }
        }

        public string MemberNo
        {
            get { return (string)GetValue(MemberNoProperty); }
            set { SetValue(MemberNoProperty, value); }
        }

        public string Tel
        {
            get { return (string)GetValue(TelProperty); }
            set { SetValue(TelProperty, value); }
        }

        public string Message
        {
            get { return (string)GetValue(MessageProperty); }
            set { SetValue(MessageProperty, value); }
        }
        #endregion

        /// <summary>
        /// 右上关闭
        /// </summary>
        private void Close_Click(object sender, EventArgs e)
        {
            NavService.NavigateToPage<PayNullView>();
        }

        /// <summary>
        /// 右下关闭
        /// </summary>
        private void Cancel_Click(object sender, RoutedEventArgs e)
        {
            NavService.NavigateToPage<PayNullView>();
        }

        /// <summary>
        /// 保存
        /// </summary>
        private void Enter_Click(object sender, RoutedEventArgs e)
        {
            // The checks run in this order, so an empty Tel fails here with the format message
            // before the name and empty-phone checks; a seven-character Tel such as "1380013" also
            // stops here.
            if (Tel.Length != 11)
            {
                Message = "手机号格式不对！";
                return;
            }
            if (String.IsNullOrEmpty(User))
            {
                Message = "用户名不能为空！";
                return;
            }
            if (String.IsNullOrEmpty(Tel))
            {
                Message = "手机号不能为空！";
                return;
            }
            // The store comes from the logged-in user, the source is fixed as PCPos, and VipNo is
            // MemberNo, which is an empty string unless the user typed one after Reset.
            var model = new MemberCreateRequestModel()
            {
                StoreId = Api.LoginService.CurrentLoginUserInfo.Store.Id,
                RealName = User,
                Sex = IsMale ? ECSexType.Male : ECSexType.Female,
                VerificationCode = Code,
                SourceCode = EMemberSourceChannel.PCPos,
                MobilePhone = Tel,
                VipNo = MemberNo
            };
            var result = Api.MemberService.CreateMember(model);
            if (result != null && result.Successed)
            {
                //提示消息
                bool? bindCard = MessageCenter.ShowMessage(NoticeDatas.TipMemberAddSucceed);
                // ShowMessage returns a nullable bool; only an explicit true opens card binding,
                // while false or null closes the panel.
                if (bindCard==true)
                {
                    // Data is the new member's id: the card is bound to that member.
                    Api.MemberService.FindMemberById(long.Parse(result.Data));
                    // The lookup by id runs before the navigation, and the return skips the
                    // PayNullView navigation below.
                    NavService.NavigateToPage<MemberCardBindingView>();
                    return;
                }
                NavService.NavigateToPage<PayNullView>();
            }
            else
            {
                // This branch is also reached when result is null, and then no message is
                // appended.
                Message = "注册失败！" + result?.Message;
            }
        }

        /// <summary>
        /// 获取验证码
        /// </summary>
        private void GetMsg_Click(object sender, RoutedEventArgs e)
        {
            // Only the length is checked here, so any 11 characters go on to the existence check.
            if (Tel.Length != 11)
            {
                Message = "手机号格式不对！";
                return;
            }
            var checkModel = new CheckMemberMobileRequestModel()
            {
                CompanyId = Api.LoginService.CurrentLoginUserInfo.CompanyId,
                Mobile = Tel
            };
            // The mobile number is checked within the logged-in company; Data true means a member
            // already has it, and only false leads to sending a code.
            var checkResult = Api.MemberService.CheckMemberMobile(checkModel);
            if (checkResult != null && checkResult.Successed)
            {
                if (!checkResult.Data)
                {
                    // The AddMember type goes with the request; the code the user then types is
                    // sent by Enter_Click as VerificationCode.
                    var postMobileModel = new MobileVerificationRequestModel()
                    {
                        VerificationType = EMobileVerificationType.AddMember,
                        Mobile = Tel
                    };
                    var sendResult = Api.MemberService.SendValidateCode(postMobileModel);
                    if (sendResult.Successed)
                    {
                        Message = "验证码发送成功！";
                    }
                    else
                    {
                        Message = sendResult.Message;
                    }
                }
                else
                {
                    Message = "会员手机号已存在！";
                    return;
                }
            }
            else
            {
                // Reached when checkResult is null as well, which leaves Message
                // null.
                Message = checkResult?.Message;
            }
        }

        /// <summary>
        /// 选择男性
        /// </summary>
        private void Yes_Click(object sender, RoutedEventArgs e)
        {
            IsMale = true;
        }

        /// <summary>
        /// 选择女性
        /// </summary>
        private void No_Click(object sender, RoutedEventArgs e)
        {
            IsMale = false;
        }

        /// <summary>
        /// 重置
        /// </summary>
        private void Reset()
        {
            // All six properties are reset and IsMale returns to true, so the male option starts
            // selected; focus goes to TbUser.
            User = "";
            Tel = "";
            Code = "";
            MemberNo = "";
            IsMale = true;
            Message = "";
            TbUser.Focus();
        }
        /// <summary>
        /// Same layout as the account editor: PayLayout in PayRegion and this view in PayContent.
        /// </summary>
        public static object[] GetViews()
        {
            return new object[] {
                new RegionView<PayLayout>("PayRegion","PayLayout"),
                CurrentView()
            };
        }

        public static object CurrentView()
        {
            // When GetViews is the caller, the caller's ReflectedType is MemberAddView, so that
            // name is registered.
            var method = new System.Diagnostics.StackTrace().GetFrame(1).GetMethod();
            return new RegionView<MemberAddView>("PayContent", method.ReflectedType.Name);
        }
    }
}
