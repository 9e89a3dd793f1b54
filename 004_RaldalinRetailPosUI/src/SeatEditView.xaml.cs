/*
 * Edits the name of an existing shelf location. Set stores the id, and each Loaded event fetches
 * that location through GetData. GetData fills CurrentInfo and the text box, or on failure shows a
 * caution and goes to SeatView. Enter builds an update request from the id, the new name,
 * CurrentInfo's store and the current user, then sends it to CreateOrUpdate. Esc, gated by
 * IsAlive, acts like Cancel.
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
    /// 修改货位
    /// </summary>
    public partial class SeatEditView : UserControl
    {
        /// <summary>
        /// True only while the view is loaded; it guards the Esc handler attached in the
        /// constructor.
        /// </summary>
        private bool IsAlive { get; set; } 

        public SeatEditView()
        {
            InitializeComponent();
            this.Loaded += (s, e) =>
            {
                // Data is fetched on every Loaded event, so Set must have been called before the
                // view is shown.
                GetData();
                IsAlive = true;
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

        /// <summary>
        /// Holds the fetched location so that bindings and Enter_Click can read it, for example its
        /// StoreId.
        /// </summary>
        public static DependencyProperty CurrentInfoProperty = DependencyProperty.Register(
            "CurrentInfo",
            typeof(ProductContainerModel),
            typeof(SeatEditView),
            new PropertyMetadata());

        public ProductContainerModel CurrentInfo
        {
            get { return (ProductContainerModel)GetValue(CurrentInfoProperty); }
            set { SetValue(CurrentInfoProperty, value); }
        }

        private long currentId { get; set; }
        public void Set(long id)
        {
            currentId = id;
        }
        private void GetData()
        {
            var container = Api.SeatService.GetContainerInfo(currentId);
            // All three checks must pass. A missing response, a failed call or null Data each lead
            // to the error branch, which leaves this page.
            if (container != null && container.Successed && container.Data != null)
            {
                CurrentInfo = container.Data;
                TbSeat.Text = container.Data.ContainerNo;
            }
            else
            {
                MessageCenter.ShowCautionMessage("获取货位信息失败");
                NavService.NavigateToPage<SeatView>();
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

        public static object CurrentView()
        {
            return new RegionView<SeatEditView>("PayContent", "SeatEditView");
        }

        private void Enter_Click(object sender, RoutedEventArgs e)
        {
            if (string.IsNullOrEmpty(TbSeat.Text))
            {
                MessageCenter.ShowCautionMessage("货位名称不能为空");
                return;
            }

            var request = new CreateContainerRequestModel();
            request.Id = currentId;
            request.ContainerNo = TbSeat.Text;
            // The store comes from the fetched record rather than the login session, so this step
            // depends on GetData having succeeded.
            request.StoreId = CurrentInfo.StoreId;
            request.UpdateUid = Api.LoginService.CurrentLoginUserInfo.Id;
            // The update time is read from the local clock at the moment Enter is pressed.
            request.UpdateTime = DateTime.Now;
            var response = Api.SeatService.CreateOrUpdate(request);
            if (response != null && response.Successed)
            {
                MessageCenter.ShowMessage(NoticeDatas.TipEditSucceed);
                NavService.NavigateToPage<SeatView>();
            }
            else
            {
                // Falls back to a fixed failure text when no response came back at all.
                MessageCenter.ShowCautionMessage(response != null ? response.Message : "修改货位失败");
            }
        }

        private void Close_Click(object sender, EventArgs e)
        {
            NavService.NavigateToPage<PayNullView>();
        }

        private void Cancel_Click(object sender, RoutedEventArgs e)
        {
            NavService.NavigateToPage<PayNullView>();
        }
    }
}
