/*
 * Edits the sale receipt printer settings. On load it fills a printer list whose first entry is a
 * placeholder meaning no printing. It then copies the stored PrinterSettings into the printer
 * combo, quantity box, paper combo and IsSplit. Submit writes these back through
 * Api.PrinterSettingsService. When the placeholder is chosen, only the enable flag changes and the
 * other stored fields keep their values.
 */
using System;
using System.Diagnostics;
using System.Linq;
using System.Windows;
using Raldalin.RetailPos.Interface;
using static Raldalin.RetailPos.Interface.Api;
using System.Collections.ObjectModel;

namespace Raldalin.RetailPos.UI
{
    /// <summary>
    /// ParaReceiptDevView.xaml 的交互逻辑
    /// </summary>
    public partial class ParaReceiptDevView
    {

        #region DependencyProperty

        public static DependencyProperty IsCashCheckProperty = DependencyProperty.Register("IsCashCheck", typeof(bool),
            typeof(ParaReceiptDevView), new PropertyMetadata(true));

        public static DependencyProperty IsUnionCheckProperty = DependencyProperty.Register("IsUnionCheck", typeof(bool),
            typeof(ParaReceiptDevView), new PropertyMetadata(true));

        public static DependencyProperty IsCardCheckProperty = DependencyProperty.Register("IsCardCheck", typeof(bool),
            typeof(ParaReceiptDevView), new PropertyMetadata(true));

        public static DependencyProperty IsQcodeCheckProperty = DependencyProperty.Register("IsQcodeCheck", typeof(bool),
            typeof(ParaReceiptDevView),new PropertyMetadata(true));

        public static DependencyProperty IsScoreCheckProperty = DependencyProperty.Register("IsScoreCheck", typeof(bool),
            typeof(ParaReceiptDevView), new PropertyMetadata(true));

        public static DependencyProperty IsSplitProperty =
            DependencyProperty.Register("IsSplit", typeof(bool), typeof(ParaReceiptDevView), new PropertyMetadata(false));

        /// <summary>
        /// The default collection in PropertyMetadata is one object shared by every instance that
        /// never sets its own. Printers added by one view are therefore still present for the next
        /// one.
        /// </summary>
        public static DependencyProperty PrinterCollectionProperty =
            DependencyProperty.Register("PrinterCollection", typeof(ObservableCollection<string>), typeof(ParaReceiptDevView), new PropertyMetadata(new ObservableCollection<string>()));

        #endregion
        public ParaReceiptDevView()
        {
            InitializeComponent();
            Loaded += (s, e) =>
            {
                IsAlive = true;
                GetData();
            };
            Unloaded += (s, e) =>
            {
                IsAlive = false;
            };
            // IsAlive keeps an unloaded instance from navigating when the shared Esc event fires.
            KeyEventCenter.EscPressed += (s, e) =>
            {
                if (!IsAlive) return;
                Back_Click(null, null);
            };
        }

        private bool IsAlive { get; set; }

        public static object[] GetViews()
        {
            return new object[]
            {
                new RegionView<MainLayout>("LayoutRegion", "MainLayout"),
                new RegionView<HeadBar>("HeaderRegion", "Header"),
                new RegionView<NavigationBar>("NavigationRegion", "Navigation"),
                CurrentView()
            };
        }

        public static object CurrentView()
        {
            // The region name comes from the caller's type, which is ParaReceiptDevView when
            // called from GetViews.
            var method = new StackTrace().GetFrame(1).GetMethod();
            return new RegionView<ParaReceiptDevView>("MainContent", method.ReflectedType.Name);
        }



        #region Properties

        public bool IsCashCheck
        {
            get { return (bool)GetValue(IsCashCheckProperty); }
            set { SetValue(IsCashCheckProperty, value); }
        }

        public bool IsUnionCheck
        {
            get { return (bool)GetValue(IsUnionCheckProperty); }
            set { SetValue(IsUnionCheckProperty, value); }
        }

        public bool IsCardCheck
        {
            get { return (bool)GetValue(IsCardCheckProperty); }
            set { SetValue(IsCardCheckProperty, value); }
        }

        public bool IsQcodeCheck
        {
            get { return (bool)GetValue(IsQcodeCheckProperty); }
            set { SetValue(IsQcodeCheckProperty, value); }
        }

        public bool IsScoreCheck
        {
            get { return (bool)GetValue(IsScoreCheckProperty); }
            set { SetValue(IsScoreCheckProperty, value); }
        }

        public bool IsSplit
        {
            get { return (bool)GetValue(IsSplitProperty); }
            set { SetValue(IsSplitProperty, value); }
        }

        public ObservableCollection<string> PrinterCollection
        {
            get { return (ObservableCollection<string>)GetValue(PrinterCollectionProperty); }
            set { SetValue(PrinterCollectionProperty, value); }
        }
        #endregion


        private void Submit_Click(object sender, RoutedEventArgs e)
        {
            // Starts from the stored settings, or from a new object when none exist, so fields
            // this page does not touch keep their saved values.
            var printsetting = Api.PrinterSettingsService.Get();
            if (printsetting == null) printsetting = new PrinterSettings();

            // Index 0 is the placeholder inserted first in GetData, so selecting it only disables
            // the sale printer.
            if (CbPrint.SelectedIndex == 0)
            {
                printsetting.SalePrinterEnable = false;
            }

            else
            {
                printsetting.SalePrinterEnable = true;
                // The printer name is taken from the combo's text, which matches how GetData
                // restores the selection by text.
                printsetting.SalePrinterName = CbPrint.Text;

                // Empty or non-numeric text and values outside -32768..32767 are rejected, so
                // nothing is saved in that case.
                short itemQty;
                if (!short.TryParse(TbItemQty.Text, out itemQty))
                {
                    MessageCenter.ShowCautionMessage("请输入正确的数量！");
                    return;
                }
                printsetting.ItemQty = itemQty;
                printsetting.IsSplit = IsSplit;
                // Paper spec is stored as the combo index. Reordering CbPaperSpec's items would
                // change the meaning of values already saved.
                printsetting.PaperSpec = CbPaperSpec.SelectedIndex;
            }
 
            // This is reached for the disabled case and after a valid quantity. An invalid
            // quantity returns earlier, before anything is saved.
            Api.PrinterSettingsService.Save(printsetting);

            MessageCenter.ShowCautionMessage("保存成功！");
        }

        private void Back_Click(object sender, RoutedEventArgs e)
        {
            NavService.NavigateToPage<ShopView>();

        }

        private void GetData()
        {
            var printsetting = Api.PrinterSettingsService.Get();
            if (printsetting == null) printsetting = new PrinterSettings();

            // Filling only when the list is empty keeps the shared collection from gaining
            // duplicate names on later loads.
            if (PrinterCollection.Count() == 0)
            {
                // This entry must stay at index 0, because Submit_Click treats that index as
                // printing disabled.
                PrinterCollection.Add("不打印");
                var names = PrinterInfo.GetPrinterNames();
                foreach (var name in names)
                {
                    PrinterCollection.Add(name);
                }
            }

            if (!printsetting.SalePrinterEnable)
            {
                // A disabled setting shows the placeholder entry.
                CbPrint.Text = PrinterCollection[0];

            }
            else
            {
                // Restores the choice by printer name, the same text Submit_Click saves.
                CbPrint.Text = printsetting.SalePrinterName;
            }

            IsSplit =printsetting.IsSplit;

            // The quantity is shown as text so that Submit_Click can parse it back with
            // short.TryParse.
            TbItemQty.Text = printsetting.ItemQty.ToString();
            // The saved index selects the paper item directly, so it relies on the item order that
            // was in place when it was saved.
            CbPaperSpec.SelectedIndex = printsetting.PaperSpec;
            
        }
         
    }
}
