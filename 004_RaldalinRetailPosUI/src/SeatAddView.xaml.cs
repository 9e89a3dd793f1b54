/*
 * Lets a user create a shelf location (货位) by name. The entered text, the logged-in user's store
 * id and user id go to Api.SeatService.CreateOrUpdate. On success the view navigates to
 * PayNullView and then to SeatView. IsAlive, toggled by Loaded and Unloaded, gates the Esc handler
 * so that Esc cancels only while this view is loaded.
 */
using Raldalin.RetailPos.Common;
using Raldalin.RetailPos.Interface;
using static Raldalin.RetailPos.Interface.Api;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Raldalin.RetailPos.UI
{
    /// <summary>
    /// 添加货位
    /// </summary>
    public partial class SeatAddView : UserControl
    {
        /// <summary>
        /// True between Loaded and Unloaded. The Esc handler below checks it because that handler
        /// is attached once in the constructor and is not detached on unload.
        /// </summary>
        private bool IsAlive { get; set; } 

        public SeatAddView()
        {
            InitializeComponent();
            this.Loaded += (s, e) =>
            {
                IsAlive = true;
                // Cleared on every load so the box starts empty each time the view is shown.
                TbSeat.Text = "";
            };
            this.Unloaded += (s, e) =>
            {
                IsAlive = false;
            };
            KeyEventCenter.EscPressed += (s, e) =>
            {
                if (!IsAlive) return;
                Cancel_Click(null, null);
            };
        }

        private void Enter_Click(object sender, RoutedEventArgs e)
        {
            // Only a null or empty name is rejected here; a name of only spaces still goes to the
            // service.
            if (string.IsNullOrEmpty(TbSeat.Text))
            {
                MessageCenter.ShowCautionMessage("货位名称不能为空");
                return;
            }

            var request = new CreateContainerRequestModel();

            request.ContainerNo = TbSeat.Text;
            request.StoreId = Api.LoginService.CurrentLoginUserInfo.Store.Id;
            request.CreateUid = Api.LoginService.CurrentLoginUserInfo.Id;
            // No Id is set, unlike the edit view, so the request carries only the new name, the
            // store and the creator.
            var response = Api.SeatService.CreateOrUpdate(request);
            if (response != null && response.Successed)
            {
                // PayNullView is navigated to before SeatView, and the success tip is shown only
                // after both navigations.
                NavService.NavigateToPage<PayNullView>();
                NavService.NavigateToPage<SeatView>();
                MessageCenter.ShowMessage(NoticeDatas.TipAddSucceed);
            }
            else
            {
                MessageCenter.ShowCautionMessage(response?.Message);
            }
        }

        public static object[] GetViews()
        {
            return new object[]
            {
                new RegionView<PayLayout>("PayRegion", "PayLayout"),
                CurrentView()
            };
        }

        /// <summary>
        /// Places this view in the PayContent region; GetViews pairs it with PayLayout in
        /// PayRegion.
        /// </summary>
        public static object CurrentView()
        {
            return new RegionView<SeatAddView>("PayContent", "SeatAddView");
        }

        private void Close_Click(object sender, EventArgs e)
        {
            NavService.NavigateToPage<PayNullView>();
        }

        private void Cancel_Click(object sender, RoutedEventArgs e)
        {
            NavService.NavigateToPage<PayNullView>();
        }

        private void TbSeat_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
        }
    }
}
