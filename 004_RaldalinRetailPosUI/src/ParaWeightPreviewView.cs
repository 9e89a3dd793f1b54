/*
 * Shows live scale readings in the payment content area. While the view is loaded, each
 * WeightingUpdated event writes the weight and a stable or unstable label, and the label is hidden
 * when the reading is not valid. Unloading stops the weight service. Close, Cancel and Esc return
 * the pay area to PayNullView.
 */
using Raldalin.RetailPos.Common;
using Raldalin.RetailPos.Interface;
using System;
using System.Diagnostics;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;

namespace Raldalin.RetailPos.UI
{
    public partial class ParaWeightPreviewView
    {
        bool IsAlive { get; set; }

        public ParaWeightPreviewView()
        {
            InitializeComponent();

            Loaded += (s, e) => {
                IsAlive = true;
                // Cleared on each load so that a reading from an earlier visit is not shown before
                // the first update arrives.
                TbMsg.Text = "";
                TbState.Text = "";
            };

            Unloaded += (s, e) => {
                IsAlive = false;
                Api.WeightService.StopWeight();
            };

            KeyEventCenter.EscPressed += (s, e) =>
            {
                if (!IsAlive) return;
                Cancel_Click(null, null);
            };

            ErpEventCenter.WeightingUpdated += (s, e) =>
            {
                if (!IsAlive) return;

                TbMsg.Text = e.Weight.ToString();
                TbState.Text = e.IsStable ? "已稳定" : "未稳定";
                // Hidden rather than Collapsed keeps the label's space in the layout.
                TbState.Visibility = e.IsValid ? Visibility.Visible : Visibility.Hidden;
            };


        }

        public static object[] GetViews()
        {
            return new object[] { new RegionView<PayLayout>("PayRegion", "PayLayout"), CurrentView() };
        }

        public static object CurrentView()
        {
            // Frame 1 is the method that called CurrentView. When GetViews calls it, the reflected
            // type is ParaWeightPreviewView, so that name becomes the view name.
            MethodBase caller = new StackTrace().GetFrame(1).GetMethod();
            return new RegionView<ParaWeightPreviewView>("PayContent", caller.ReflectedType.Name);
        }

        private void Close_Click(object sender, EventArgs e)
        {
            Api.NavService.NavigateToPage<PayNullView>(true);
        }

        private void Cancel_Click(object sender, RoutedEventArgs e)
        {
            Api.NavService.NavigateToPage<PayNullView>(true);
        }


    }//class_end
}
