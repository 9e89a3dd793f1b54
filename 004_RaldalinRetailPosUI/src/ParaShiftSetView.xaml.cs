/*
 * Shows and edits the shop's shift timetable. On each load, GetData fetches the shift settings,
 * caches them in Api.ShiftService.ResponseShiftsManageModel, and fills a mode checkbox and four
 * pairs of start and end time pickers. Enter_Click writes the pickers back into that cached list
 * and sends it with UpdateShift. It relies on GetData having cached a four-entry list and refuses
 * to save otherwise. The cancel button and the shared Esc key both return to ShopView.
 */
using Raldalin.RetailPos.Common;
using Raldalin.RetailPos.Common.Request;
using Raldalin.RetailPos.Interface;
using static Raldalin.RetailPos.Interface.Api;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;

namespace Raldalin.RetailPos.UI
{
    /// <summary>
    /// 班次设置说明页
    /// </summary>
    public partial class ParaShiftSetView : UserControl
    {

        public ParaShiftSetView()
        {
            InitializeComponent();
            // Loaded fires each time the view enters the visual tree, so the settings are fetched
            // again on every visit, not once per instance.
            this.Loaded += (s, e) =>
            {
                GetData();
                IsAlive = true;
            };
            this.Unloaded += (s, e) =>
            {
                IsAlive = false;
            };
            // EscPressed is a static event shared across views, and this handler stays subscribed;
            // IsAlive limits it to the time this view is loaded, so Esc on another page does not
            // run this view's Cancel_Click.
            KeyEventCenter.EscPressed += (s, e) =>
            {
                if (!IsAlive)
                    return;
                Cancel_Click(null, null);
            };
        }

        /// <summary>
        /// True between Loaded and Unloaded; only the Esc handler reads it.
        /// </summary>
        private bool IsAlive { get; set; }
        #region 方法
        /// <summary>
        /// 获取默认显示页面构造
        /// </summary>
        public static object[] GetViews()
        {
            // Returns the layout, header and navigation bar regions plus this view in the main
            // content region; CurrentView is called from here, so its caller frame is GetViews and
            // the content view is named ParaShiftSetView.
            object[] objs = { new RegionView<MainLayout>("LayoutRegion", "MainLayout"),
                              new RegionView<HeadBar>("HeaderRegion", "Header"),
                              new RegionView<NavigationBar>("NavigationRegion", "Navigation"),
                             CurrentView() };
            return objs;
        }

        /// <summary>
        /// 当前跳转页面构造
        /// </summary>
        /// <returns></returns>
        public static object CurrentView()
        {
            // Frame 0 is CurrentView itself and frame 1 is its caller, so the region view's name
            // is the caller's reflected type name and depends on which class calls this.
            MethodBase method = new System.Diagnostics.StackTrace().GetFrame(1).GetMethod();
            return new RegionView<ParaShiftSetView>("MainContent", method.ReflectedType.Name);
        }
        #endregion

        private void Cancel_Click(object sender, RoutedEventArgs e)
        {
            //返回
            NavService.NavigateToPage<ShopView>();
        }

        /// <summary>
        /// 获取班次信息
        /// </summary>
        private void GetData()
        {
            //班次信息查询
            var result = Api.ShiftService.GetShiftsManage();
            // On a null or failed result, nothing is changed and no message is shown, so the
            // cached model keeps whatever it held before.
            if (result != null && result.Successed)
            {
                // Enter_Click later edits and sends this cached model, so saving works only after
                // a successful load.
                Api.ShiftService.ResponseShiftsManageModel = result.Data;
                // A shiftsManageType of 0 ticks the checkbox and any other value clears it;
                // Enter_Click reverses this mapping when it saves.
                ShiftsManageResponseModel shiftManageInfo = result.Data;
                //是否开启班次 0全天班 1班次
                this.CbOpen.IsChecked = shiftManageInfo.shiftsManageType == 0 ? true : false;
                //赋值
                if (shiftManageInfo.shiftsManage != null && shiftManageInfo.shiftsManage.Count == 4)
                {
                    // The pickers are filled only when exactly four shifts come back, matched by
                    // position: index 0 to Early, 1 to Noon, 2 to Night and 3 to MidNight. With
                    // any other count they keep their previous values. IsSet is switched on for
                    // all eight pickers before their hours and minutes are assigned.
                    this.EarlyStart.IsSet = true;
                    this.NoonStart.IsSet = true;
                    this.NightStart.IsSet = true;
                    this.MidNightStart.IsSet = true;
                    this.EarlyEnd.IsSet = true;
                    this.NoonEnd.IsSet = true;
                    this.NightEnd.IsSet = true;
                    this.MidNightEnd.IsSet = true;
                    this.EarlyStart.Hour = shiftManageInfo.shiftsManage[0].startHour;
                    this.EarlyStart.Minute = shiftManageInfo.shiftsManage[0].startMinute;
                    this.NoonStart.Hour = shiftManageInfo.shiftsManage[1].startHour;
                    this.NoonStart.Minute = shiftManageInfo.shiftsManage[1].startMinute;
                    this.NightStart.Hour = shiftManageInfo.shiftsManage[2].startHour;
                    this.NightStart.Minute = shiftManageInfo.shiftsManage[2].startMinute;
                    this.MidNightStart.Hour = shiftManageInfo.shiftsManage[3].startHour;
                    this.MidNightStart.Minute = shiftManageInfo.shiftsManage[3].startMinute;
                    this.EarlyEnd.Hour = shiftManageInfo.shiftsManage[0].endHour;
                    this.EarlyEnd.Minute = shiftManageInfo.shiftsManage[0].endMinute;
                    this.NoonEnd.Hour = shiftManageInfo.shiftsManage[1].endHour;
                    this.NoonEnd.Minute = shiftManageInfo.shiftsManage[1].endMinute;
                    this.NightEnd.Hour = shiftManageInfo.shiftsManage[2].endHour;
                    this.NightEnd.Minute = shiftManageInfo.shiftsManage[2].endMinute;
                    this.MidNightEnd.Hour = shiftManageInfo.shiftsManage[3].endHour;
                    this.MidNightEnd.Minute = shiftManageInfo.shiftsManage[3].endMinute;
                }

            }
        }

        /// <summary>
        /// 确定按钮触发事件
        /// </summary>
        private void Enter_Click(object sender, RoutedEventArgs e)
        {
            // Guards the four fixed indexes used below; without a cached four-entry list from
            // GetData, the save stops with a caution message.
            if (Api.ShiftService.ResponseShiftsManageModel == null || Api.ShiftService.ResponseShiftsManageModel.shiftsManage == null || Api.ShiftService.ResponseShiftsManageModel.shiftsManage.Count != 4)
            {
                MessageCenter.ShowCautionMessage("班次查询失败");
                return;
            }
            //赋值
            var shiftsManageList = Api.ShiftService.ResponseShiftsManageModel.shiftsManage;
            // These writes change the objects held in Api.ShiftService.ResponseShiftsManageModel, so
            // the cached model keeps the new times even if the update fails.
            shiftsManageList[0].startHour = this.EarlyStart.Hour;
            shiftsManageList[0].startMinute = this.EarlyStart.Minute;
            shiftsManageList[1].startHour = this.NoonStart.Hour;
            shiftsManageList[1].startMinute = this.NoonStart.Minute;
            shiftsManageList[2].startHour = this.NightStart.Hour;
            shiftsManageList[2].startMinute = this.NightStart.Minute;
            shiftsManageList[3].startHour = this.MidNightStart.Hour;
            shiftsManageList[3].startMinute = this.MidNightStart.Minute;
            shiftsManageList[0].endHour = this.EarlyEnd.Hour;
            shiftsManageList[0].endMinute = this.EarlyEnd.Minute;
            shiftsManageList[1].endHour = this.NoonEnd.Hour;
            shiftsManageList[1].endMinute = this.NoonEnd.Minute;
            shiftsManageList[2].endHour = this.NightEnd.Hour;
            shiftsManageList[2].endMinute = this.NightEnd.Minute;
            shiftsManageList[3].endHour = this.MidNightEnd.Hour;
            shiftsManageList[3].endMinute = this.MidNightEnd.Minute;

            // A checked box gives 0; an unchecked box or an indeterminate null gives 1. The list
            // sent is the cached list that was just edited.
            var requestData = new ShiftsManageUpdateRequestModel()
            {
                shiftsManageType = CbOpen.IsChecked == true ? 0 : 1,
                shiftsManage = shiftsManageList
            };
            // On success a confirmation is shown and the view returns to ShopView; on failure the
            // response's Message is shown and the view stays open with the edited times.
            var reponse = Api.ShiftService.UpdateShift(requestData);
            if (reponse.Successed)
            {
                //提示修改成功
                var result = MessageCenter.ShowMessage(NoticeDatas.TipUpdateSucceed);
                //返回
                NavService.NavigateToPage<ShopView>();
            }
            else
            {
                MessageCenter.ShowCautionMessage(reponse.Message);
            }

        }
    }
}
