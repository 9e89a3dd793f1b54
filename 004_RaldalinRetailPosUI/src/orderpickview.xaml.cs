/*
 * Shows the held orders returned by ShoppingCartService.GetGudanList, oldest first, and selects
 * the first one. The selected order, CurrentHistoricalList, drives the detail lines and summary
 * fields, and it is what Delete, Pick and memo editing act on. SetList resets the selection and
 * rebuilds both stacks on each Loaded and after a delete. It navigates to PayNullView when the
 * service fails or returns no orders. Pick calls QuDan and, if that succeeds, passes a product id
 * to orderPick_CallBack. Typing in the search box hides list entries whose memo does not contain
 * the text.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Raldalin.RetailPos.Common;
using Raldalin.RetailPos.Common.Enums;
using Raldalin.RetailPos.Interface;
using static Raldalin.RetailPos.Interface.Api;
using System.Linq;
using System.Windows.Input;

namespace Raldalin.RetailPos.UI
{
    public partial class OrderPickView : UserControl
    {
        public static DependencyProperty OrderAmountProperty
            = DependencyProperty.Register("OrderAmount", typeof(string), typeof(OrderPickView), new PropertyMetadata(""));
        public static DependencyProperty SalesProperty
            = DependencyProperty.Register("Sales", typeof(string), typeof(OrderPickView), new PropertyMetadata(""));
        /// <summary>
        /// The default text is shown until an order is selected.
        /// </summary>
        public static DependencyProperty OrderTimeProperty
               = DependencyProperty.Register("OrderTime", typeof(string), typeof(OrderPickView), new PropertyMetadata("订单时间"));
        public static DependencyProperty MemoProperty
            = DependencyProperty.Register("Memo", typeof(string), typeof(OrderPickView), new PropertyMetadata(""));
        public static DependencyProperty MemberProperty
            = DependencyProperty.Register("Member", typeof(string), typeof(OrderPickView), new PropertyMetadata(""));
        /// <summary>
        /// True while the memo is being edited; Loaded and SaveMemo_Click set it back to false.
        /// </summary>
        public static DependencyProperty IsEditStateProperty
            = DependencyProperty.Register("IsEditState", typeof(bool), typeof(OrderPickView), new PropertyMetadata(false));


        /// <summary>
        /// Null until SetList selects an entry, and null again if the list is empty.
        /// </summary>
        public HistoricalListModel CurrentHistoricalList = null;//当前选中的单子
        public OrderPickView()
        {
            this.InitializeComponent();

            // The list is reloaded each time the view is shown, so orders held or removed
            // elsewhere appear, and the search box starts empty.
            this.Loaded += (s, e) =>
            {
                SetList();
                IsAlive = true;
                IsEditState = false;
                TbCase.Text = "";
            };
            this.Unloaded += (s, e) =>
            {
                IsAlive = false;
            };

            KeyEventCenter.EscPressed += (s, e) =>
             {
                 if (!IsAlive) return;
                 Close_Click(null, null);
             };
        }
        bool IsAlive { get; set; }
        /// <summary>
        /// Receives the ProductSkuId of the first item in the picked order.
        /// </summary>
        internal Action<long> orderPick_CallBack;
        public void SetList()
        {
            // Clearing the selection first makes the loop select the first entry it adds.
            CurrentHistoricalList = null;
            OrderStack.Children.Clear();
            DetailStack.Children.Clear();
            var result = Api.ShoppingCartService.GetGudanList();
            if (result.Successed)
            {
                if (result.Data.Count() > 0)
                {
                    // Sorting ascending by ListTime puts the oldest order first, so that order is
                    // the one selected and checked.
                    var Gudans = result.Data.OrderBy(o => o.ListTime);
                    foreach (var gudan in Gudans)
                    {
                        if (CurrentHistoricalList == null)
                        {
                            CurrentHistoricalList = gudan;
                        }
                        OrderItem item = new OrderItem(gudan);
                        if (CurrentHistoricalList == gudan)
                        {
                            item.IsCheck = true;
                        }
                        // Clicking an entry makes it the selection and redraws the detail pane;
                        // this handler does not change IsCheck on the other entries.
                        item.orderItem_CallBack = (o) =>
                        {
                            CurrentHistoricalList = o;
                            SetListDetaile();
                        };
                        OrderStack.Children.Add(item);
                    }
                    SetListDetaile();
                }
                else
                {
                    // The stacks are already cleared, so there is nothing left to show here.
                    NavService.NavigateToPage<PayNullView>();
                }
            }
            else
            {
                var cr = MessageCenter.ShowCautionMessage(result.Message);
                NavService.NavigateToPage<PayNullView>();
            }

        }
        /// <summary>
        /// Assumes CurrentHistoricalList is set; every caller calls this only after choosing an
        /// entry.
        /// </summary>
        void SetListDetaile()
        {
            DetailStack.Children.Clear();
            var details = CurrentHistoricalList.ShoppingCartLists;
            foreach (var detail in details)
            {
                OrderSubItem item = new OrderSubItem(detail);
                DetailStack.Children.Add(item);
            }
            OrderAmount = CurrentHistoricalList.TotalMoney.ToString("f2");
            // Shows "散客" in Member when no member is attached, and an empty Sales value when there
            // is no guide.
            Member = CurrentHistoricalList.CurrentMemberInfo == null ? "散客" : CurrentHistoricalList.CurrentMemberInfo.MobilePhone;
            OrderTime = CurrentHistoricalList.ListTime.ToString("yyyy-MM-dd HH:mm:ss");
            Memo = CurrentHistoricalList.Memo;
            Sales = CurrentHistoricalList.CurrentGuideInfo == null ? "" : CurrentHistoricalList.CurrentGuideInfo.UserName;
        }

        void Close_Click(object sender, EventArgs e)
        {
            NavService.NavigateToPage<PayNullView>();
        }

        void Delete_Click(object sender, RoutedEventArgs e)
        {
            // Returns without acting when nothing is selected or the list is empty.
            if (CurrentHistoricalList == null || OrderStack.Children.Count == 0)
            {
                return;
            }
            var result = Api.ShoppingCartService.DeleteGudan(CurrentHistoricalList);
            if (!result.Successed)
            {
                var cr = MessageCenter.ShowCautionMessage(result.Message);
                return;
            }
            else
            {
                // These fields are reset before SetList. SetList overwrites them if orders remain;
                // otherwise it navigates away. The count-updated event is raised only after a
                // successful delete.
                OrderAmount = "0.00";
                Sales = "";
                SetList();
                ErpEventCenter.SetGuadanNumUpdated();
                return;
            }
        }

        void Pick_Click(object sender, RoutedEventArgs e)
        {
            if (CurrentHistoricalList == null)
            {
                return;
            }
            // If QuDan fails, nothing is shown and the callback is not invoked.
            var result = Api.ShoppingCartService.QuDan(CurrentHistoricalList);
            if (result.Successed)
            {
                // Only the first item's ProductSkuId is passed, and this view does not navigate
                // afterwards.
                orderPick_CallBack?.Invoke(CurrentHistoricalList.ShoppingCartItemRequestModels.FirstOrDefault().ProductSkuId);
            }

        }
        public string OrderAmount
        {
            get { return (string)GetValue(OrderAmountProperty); }
            set { SetValue(OrderAmountProperty, value); }
        }
        public string Sales
        {
            get { return (string)GetValue(SalesProperty); }
            set { SetValue(SalesProperty, value); }
        }
        public string OrderTime
        {
            get { return (string)GetValue(OrderTimeProperty); }
            set { SetValue(OrderTimeProperty, value); }
        }
        public string Memo
        {
            get { return (string)GetValue(MemoProperty); }
            set { SetValue(MemoProperty, value); }
        }
        public string Member
        {
            get { return (string)GetValue(MemberProperty); }
            set { SetValue(MemberProperty, value); }
        }
        public bool IsEditState
        {
            get { return (bool)GetValue(IsEditStateProperty); }
            set { SetValue(IsEditStateProperty, value); }
        }


        public static object[] GetViews()
        {
            return new object[]
            {
               new RegionView<PayLayout>("PayRegion", "PayLayout"),
               CurrentView(),
            };
        }
        public static object CurrentView()
        {
            return new RegionView<OrderPickView>("PayContent", "OrderPickView");
        }

        private void EditMemo_Click(object sender, RoutedEventArgs e)
        {
            IsEditState = true;
            TbMemo.Focus();
            TbMemo.SelectAll();
        }

        private void SaveMemo_Click(object sender, RoutedEventArgs e)
        {
            IsEditState = false;
            // The new memo is copied to both the model and the list entry with the same Id, so the
            // list and the search box use it. Nothing here sends it to ShoppingCartService.
            CurrentHistoricalList.Memo = Memo;
            foreach (OrderItem item in OrderStack.Children)
            {
                if (item.Id == CurrentHistoricalList.Id)
                {
                    item.Memo = Memo;
                    break;
                }
            }
        }

        private void TbCase_TextChanged(object sender, TextChangedEventArgs e)
        {
            if (TbCase.Text == "")
            {
                foreach (OrderItem item in OrderStack.Children)
                {
                    item.Visibility = Visibility.Visible;
                }
            }
            else
            {
                foreach (OrderItem item in OrderStack.Children)
                {
                    // string.Contains is an ordinal, case-sensitive substring test; an empty
                    // search makes every entry visible again.
                    item.Visibility = item.Memo.Contains(TbCase.Text) ? Visibility.Visible : Visibility.Collapsed;
                }
            }
        }

        private void TbMemo_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            // Typing stops at 24 characters, but when text is selected the input replaces it and
            // is accepted.
            if (TbMemo.Text.Length >= 24 && TbMemo.SelectedText.Length ==0) e.Handled = true;
            
        }
    }
}
