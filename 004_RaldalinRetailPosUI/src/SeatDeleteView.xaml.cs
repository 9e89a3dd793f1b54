/*
 * Confirms the deletion of one shelf location. A caller passes the location's id through Set, and
 * Enter sends that id to Api.SeatService.DeleteContainer. On success it navigates to PayNullView
 * and then SeatView; otherwise it shows the service's message. Esc and Cancel both leave through
 * PayNullView, and Esc is gated by IsAlive.
 */
using Raldalin.RetailPos.Interface;
using static Raldalin.RetailPos.Interface.Api;
using System.Windows;
using System.Windows.Controls;

namespace Raldalin.RetailPos.UI
{
    /// <summary>
    /// 删除货位
    /// </summary>
    public partial class SeatDeleteView : UserControl
    {
        /// <summary>
        /// Set on Loaded and cleared on Unloaded so that the constructor's Esc handler acts only
        /// while this view is shown.
        /// </summary>
        private bool IsAlive { get; set; } 

        public SeatDeleteView()
        {
            InitializeComponent();
            this.Loaded += (s, e) =>
            {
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

        private long currentId { get; set; }
        /// <summary>
        /// Must be called before Enter is pressed. Otherwise currentId still holds its default of
        /// 0, and that value is what gets sent to DeleteContainer.
        /// </summary>
        public void Set(long id)
        {
            currentId = id;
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
            return new RegionView<SeatDeleteView>("PayContent", "SeatDeleteView");
        }

        private void Enter_Click(object sender, RoutedEventArgs e)
        {
            var result = Api.SeatService.DeleteContainer(currentId);
            if (result != null && result.Successed)
            {
                NavService.NavigateToPage<PayNullView>();
                NavService.NavigateToPage<SeatView>();
            }
            else
            {
                MessageCenter.ShowCautionMessage(result?.Message);
            }
        }

        private void Cancel_Click(object sender, RoutedEventArgs e)
        {
            NavService.NavigateToPage<PayNullView>();
        }
    }
}
