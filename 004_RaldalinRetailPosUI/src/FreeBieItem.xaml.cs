/*
 * A selectable row for one promotion, showing its number, name and state name in string dependency
 * properties bound from the XAML. The CreatePromotionDto constructor copies those three values.
 * Pressing select marks the row checked and hands the promotion number to Item_CallBack, so the
 * code that created the row learns which promotion was picked.
 */
using System.Windows.Controls;
using System.Windows;
using Raldalin.RetailPos.Interface;
using Raldalin.RetailPos.Common;
using Raldalin.RetailPos.UI;
using GalaSoft.MvvmLight.Messaging;
using GalaSoft.MvvmLight.Ioc;
using System.Windows.Media.Effects;
using System;

namespace Raldalin.RetailPos.UI
{
    /// <summary>
    /// FreeBieItem.xaml 的交互逻辑
    /// </summary>
    public partial class FreeBieItem : UserControl
    {
        #region 依赖属性
        public static DependencyProperty PromotionNoProperty =
               DependencyProperty.Register("PromotionNo", typeof(string), typeof(FreeBieItem), new PropertyMetadata(""));
        public string PromotionNo
        {
            get { return (string)GetValue(PromotionNoProperty); }
            set { SetValue(PromotionNoProperty, value); }
        }
        public static DependencyProperty StatusProperty =
            DependencyProperty.Register("Status", typeof(string), typeof(FreeBieItem), new PropertyMetadata(""));
        public string Status
        {
            get { return (string)GetValue(StatusProperty); }
            set { SetValue(StatusProperty, value); }
        }
        public static DependencyProperty PromotionNameProperty =
            DependencyProperty.Register("PromotionName", typeof(string), typeof(FreeBieItem), new PropertyMetadata(""));
        public string PromotionName
        {
            get { return (string)GetValue(PromotionNameProperty); }
            set { SetValue(PromotionNameProperty, value); }
        }
        /// <summary>
        /// Only Select_Click changes this, and it only ever sets true; nothing in this class clears
        /// it when another row is chosen.
        /// </summary>
        public static DependencyProperty IsCheckProperty =
          DependencyProperty.Register("IsCheck", typeof(bool), typeof(FreeBieItem), new PropertyMetadata(false));
        public bool IsCheck
        {
            get { return (bool)GetValue(IsCheckProperty); }
            set { SetValue(IsCheckProperty, value); }
        }
        #endregion

        public FreeBieItem()
        {
            InitializeComponent();
        }

        public FreeBieItem(CreatePromotionDto createPromotionDto) : this()
        {
            PromotionNo = createPromotionDto.PromotionNo;
            PromotionName = createPromotionDto.PromotionName;
            Status = createPromotionDto.ActivityStateName;
        }
        /// <summary>
        /// Receives PromotionNo on selection; if unassigned, clicking still checks the row but
        /// reports nothing.
        /// </summary>
        internal Action<string> Item_CallBack;



        /// <summary>
        /// IsCheck is set before the callback runs, so a handler sees this row already checked.
        /// </summary>
        public void Select_Click(object sender, RoutedEventArgs e)
        {
            IsCheck = true;
            Item_CallBack?.Invoke(PromotionNo);
        }

    }
}
