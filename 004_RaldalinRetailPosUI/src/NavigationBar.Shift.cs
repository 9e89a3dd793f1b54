using Raldalin.RetailPos.Interface;
using static Raldalin.RetailPos.Interface.Api;

namespace Raldalin.RetailPos.UI
{
    /// <summary>
    /// 班次热键：F8 签到，F11 交班（同门店页的备用金与交班按钮）
    /// </summary>
    public partial class NavigationBar
    {
        partial void JoinShiftHotkeys()
        {
            KeyEventCenter.SignInSelected += (s, e) => NavService.NavigateToPage<ParaSignInView>();
            KeyEventCenter.NextShiftSelected += (s, e) =>
            {
                var response = Api.AnalyzeService.GetShiftsFlowingPreview();
                if (response != null && response.Successed)
                    NavService.NavigateToPage<ParaShiftsView>().Set(response.Data);
                else
                    MessageCenter.ShowCautionMessage("请先签到！");
            };
        }
    }
}
