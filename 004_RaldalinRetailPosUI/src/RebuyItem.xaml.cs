/*
 * A selectable row for one repurchase promotion, holding its number, name and state name in string
 * dependency properties for the XAML. The CreatePromotionDto constructor fills those three values.
 * Pressing select sets IsCheck and passes PromotionNo to Item_CallBack, so the owner of the row
 * can react to the choice.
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
    /// ReBuyItem.xaml 的交互逻辑
    /// </summary>
    public partial class ReBuyItem : UserControl
    {
        #region 依赖属性
        public static DependencyProperty PromotionNoProperty =
               DependencyProperty.Register("PromotionNo", typeof(string), typeof(ReBuyItem), new PropertyMetadata(""));
        public string PromotionNo
        {
            get { return (string)GetValue(PromotionNoProperty); }
            set { SetValue(PromotionNoProperty, value); }
        }
        public static DependencyProperty StatusProperty =
            DependencyProperty.Register("Status", typeof(string), typeof(ReBuyItem), new PropertyMetadata(""));
        public string Status
        {
            get { return (string)GetValue(StatusProperty); }
            set { SetValue(StatusProperty, value); }
        }
        public static DependencyProperty PromotionNameProperty =
            DependencyProperty.Register("PromotionName", typeof(string), typeof(ReBuyItem), new PropertyMetadata(""));
        public string PromotionName
        {
            get { return (string)GetValue(PromotionNameProperty); }
            set { SetValue(PromotionNameProperty, value); }
        }
        /// <summary>
        /// Only Select_Click writes this and it only sets true, so a row stays checked until
        /// something outside this class resets it.
        /// </summary>
        public static DependencyProperty IsCheckProperty =
          DependencyProperty.Register("IsCheck", typeof(bool), typeof(ReBuyItem), new PropertyMetadata(false));
        public bool IsCheck
        {
            get { return (bool)GetValue(IsCheckProperty); }
            set { SetValue(IsCheckProperty, value); }
        }
        #endregion

        public ReBuyItem()
        {
            InitializeComponent();
        }

        public ReBuyItem(CreatePromotionDto createPromotionDto):this()
        {
            PromotionNo = createPromotionDto.PromotionNo;
            PromotionName = createPromotionDto.PromotionName;
            Status =createPromotionDto.ActivityStateName;
        }
        /// <summary>
        /// Called with PromotionNo on each select; left null, clicking still checks the row but
        /// sends nothing.
        /// </summary>
        internal Action<string> Item_CallBack;
       


        /// <summary>
        /// IsCheck is set before the callback is invoked, so a handler already sees this row as
        /// checked.
        /// </summary>
        public void Select_Click(object sender, RoutedEventArgs e)
        {
            IsCheck = true;
            Item_CallBack?.Invoke(PromotionNo);
        }
       
    }
}
