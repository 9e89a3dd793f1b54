/*
 * Defines the second-screen contract: an on flag, info, screen type and ad period, with calls to
 * get and save screen info.
 */
using Raldalin.RetailPos.Common;
using Raldalin.RetailPos.Common.Enums;

namespace Raldalin.RetailPos.Interface {
  #region 副屏
  public interface ISecondScreenService {
    bool IsOn { get; set; }

    SecondInfo Info { get; set; }

    CustomerScreenType ScreenType { get; set; }

    int AdPeriod { get; set; }
    void GetScreenInfo();
    void SaveScreenInfo(CustomerScreenInfo info);
  }
  #endregion
}
