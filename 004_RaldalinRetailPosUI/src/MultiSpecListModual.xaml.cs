/*
 * User control that shows one specification group as a row of SpecItem children and reports clicks
 * to its owner. The constructor fills the row from a SpecModel. Each item's PreviewMouseDown hands
 * that item to spec_CallBack unless it is already checked, and SelectedSpecInfo scans the row for
 * the checked item.
 */
using Raldalin.RetailPos.Common;
using System;
using System.Windows;
using System.Windows.Controls;

namespace Raldalin.RetailPos.UI
{
    /// <summary>
    /// MultiSpecListModual.xaml 的交互逻辑
    /// </summary>
    public partial class MultiSpecListModual : UserControl
    {
        public static DependencyProperty TitleProperty =
         DependencyProperty.Register("Title", typeof(string), typeof(MultiSpecListModual), new PropertyMetadata("Title"));

        public string Title
        {
            get { return (string)GetValue(TitleProperty); }
            set { SetValue(TitleProperty, value); }
        }

        public MultiSpecListModual(SpecModel info)
        {
            InitializeComponent();
            // GetData must follow InitializeComponent because StackSpec only exists once the XAML
            // has been loaded.
            GetData(info);
        }

        public SpecInfo SelectedSpecInfo
        {
            get
            {
                // Returns the first checked item in child order, or null when none is checked;
                // GetData adds only SpecItem children, so the cast matches what this control puts
                // in the panel.
                foreach (SpecItem specItem in this.StackSpec.Children)
                {
                    if (specItem.IsCheck)
                    {
                        return specItem.InfoSpec;
                    }
                }
                return null;
            }
        }

        /// <summary>
        /// Assigned by the owner after construction; the click handler reads it at click time, so
        /// setting it after GetData has run still takes effect.
        /// </summary>
        internal Action<SpecItem> spec_CallBack;

        private void GetData(SpecModel info)
        {
            StackSpec.Children.Clear();
            Title = info.Title + "：";
            foreach (var item in info.ListInfo)
            {

                // Title already carries the appended colon when items are created, so all items of
                // this group share that Groupname.
                SpecItem spec = new SpecItem()
                {
                    SpecId = item.Id,
                    SpecTip = item.Tip,
                    Groupname = Title
                };

                spec.PreviewMouseDown += (s1, e1) =>
                {
                    if (spec.IsCheck)
                        return;
                    if (spec_CallBack != null)
                    {

                        spec_CallBack(spec);
                    }

                };


                StackSpec.Children.Add(spec);

            }
        }
    }
}
