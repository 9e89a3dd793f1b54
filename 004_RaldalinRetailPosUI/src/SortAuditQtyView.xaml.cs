/*
 * Shows the current stocktaking count for audit, lets the user approve or reject it with a note,
 * and submits the result. On load, GetData copies the number and quantity from
 * Api.SortService.CurrentStocktakingInfo into bindable properties and resets the choice and the
 * note. Yes and No toggle IsCheck, and Enter sends an audit model built from those values and the
 * same current record. Cancel, Close and Esc all leave by navigating to PayNullView.
 */
using Raldalin.RetailPos.Common.Request;
using Raldalin.RetailPos.Common.Response;
using Raldalin.RetailPos.Interface;
using static Raldalin.RetailPos.Interface.Api;
using System;
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;

namespace Raldalin.RetailPos.UI
{
    /// <summary>
    /// SortAuditQtyView.xaml 的交互逻辑
    /// </summary>
    public partial class SortAuditQtyView : UserControl
    {
        /// <summary>
        /// Each string property defaults to its own name, so bound text shows that name until
        /// GetData runs.
        /// </summary>
        public static DependencyProperty SortIdProperty = DependencyProperty.Register("SortId", typeof(string), typeof(SortAuditQtyView), new PropertyMetadata("SortId"));
        public static DependencyProperty QtyProperty = DependencyProperty.Register("Qty", typeof(string), typeof(SortAuditQtyView), new PropertyMetadata("Qty"));
        public static DependencyProperty MemoProperty = DependencyProperty.Register("Memo", typeof(string), typeof(SortAuditQtyView), new PropertyMetadata("Memo"));
        /// <summary>
        /// Defaults to true, but GetData sets it to false on every load, so the view opens
        /// unapproved.
        /// </summary>
        public static DependencyProperty IsCheckProperty = DependencyProperty.Register("IsCheck", typeof(bool), typeof(SortAuditQtyView), new PropertyMetadata(true));

        /// <summary>
        /// True only between Loaded and Unloaded; the Esc handler checks it so that a view not on
        /// screen does not navigate.
        /// </summary>
        private bool IsAlive { get; set; }

        /// <summary>
        /// Supplies the region layout: PayLayout for "PayRegion" and this view for "PayContent".
        /// </summary>
        public static object[] GetViews()
        {
            return new object[] { new RegionView<PayLayout>("PayRegion", "PayLayout"), CurrentView() };
        }

        public static object CurrentView()
        {
            // Frame 1 is the caller of this method, so the region view name comes from the
            // caller's class; called from GetViews, that is "SortAuditQtyView".
            System.Reflection.MethodBase currentMethod = new StackTrace().GetFrame(1).GetMethod();
            return new RegionView<SortAuditQtyView>("PayContent", currentMethod.ReflectedType.Name);
        }
        public SortAuditQtyView()
        {
            InitializeComponent();
            this.Loaded += (s, e) =>
            {
                // Runs on every Loaded, not once, so returning to the view re-reads the current
                // count and clears IsCheck and Memo.
                GetData();
                IsAlive = true;
            };

            this.Unloaded += (s, e) =>
            {
                IsAlive = false;
            };

            // The handler is attached to a static event in the constructor, so the IsAlive check
            // decides whether this instance reacts.
            KeyEventCenter.EscPressed += (s, e) =>
            {
                if (!IsAlive)
                    return;
                // Null arguments are fine here since Cancel_Click reads neither.
                Cancel_Click(null, null);
            };
        }

        private void Close_Click(object sender, EventArgs e)
        {
            NavService.NavigateToPage<PayNullView>(true);
        }

        public string SortId
        {
            get { return (string)GetValue(SortIdProperty); }
            set { SetValue(SortIdProperty, value); }
        }

        public string Qty
        {
            get { return (string)GetValue(QtyProperty); }
            set { SetValue(QtyProperty, value); }
        }

        public string Memo
        {
            get { return (string)GetValue(MemoProperty); }
            set { SetValue(MemoProperty, value); }
        }

        public bool IsCheck
        {
            get { return (bool)GetValue(IsCheckProperty); }
            set { SetValue(IsCheckProperty, value); }
        }

        private void Yes_Click(object sender, RoutedEventArgs e)
        {
            this.IsCheck = true;
        }

        private void No_Click(object sender, RoutedEventArgs e)
        {
            this.IsCheck = false;
        }

        private void Cancel_Click(object sender, RoutedEventArgs e)
        {
            NavService.NavigateToPage<PayNullView>(true);
        }

        private void GetData()
        {
            SortId = Api.SortService.CurrentStocktakingInfo.no;
            // Qty is display-only: Enter_Click builds its model from the stored record, not from
            // this string.
            Qty = Api.SortService.CurrentStocktakingInfo.number.ToString();
            IsCheck = false;
            Memo = "";
        }

        private void Enter_Click(object sender, RoutedEventArgs e)
        {
            StockTakingInfo info = Api.SortService.CurrentStocktakingInfo;
            // Approval sends state 2, rejection state 3; companyId and the audit fields are copied
            // from the current count.
            StackTakingAuditInfo model = new StackTakingAuditInfo()
            {
                state = IsCheck ? 2 : 3,
                companyId = info.companyId,
                createTime = info.createTime,
                createUid = info.createUid,
                updateTime = info.updateTime,
                updateUid = info.updateUid,
                id = info.id,
                auditNote = Memo
            };
            StockTakingAuditResponseModel response = Api.SortService.ResponseStockTakingAuditModel(model, info.id);

            if (response.IsOk)
            {
                // On success SortView is opened first, then PayNullView.
                NavService.NavigateToPage<SortView>(true);
                NavService.NavigateToPage<PayNullView>(true);
            }
            else
            {
                // On failure the view stays open with the user's choice and note intact, so the
                // user can submit again.
                MessageCenter.ShowCautionMessage(response.message);
                return;
            }
        }
    }
}
