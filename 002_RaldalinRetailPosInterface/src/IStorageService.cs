using Raldalin.RetailPos.Common;

namespace Raldalin.RetailPos.Interface {
  /// <summary>
  /// Stock-in orders.
  /// </summary>
  public interface IStorageService {
    /// <summary>
    /// Purchase 单 列表
    /// </summary>
    /// <param name="getStockPagerListRequestModel"></param>
    /// <returns></returns>
    OperateResult<PageInfoResponseModel<GetStockPagerListResponseModel>> GetStockPagerList(GetStockPagerListRequestModel getStockPagerListRequestModel);

    /// <summary>
    /// 获取 Purchase单详情
    /// </summary>
    /// <param name="Id"></param>
    /// <returns></returns>
    OperateResult<GetStockPagerListResponseModel> GetStockInOrderDetail(long Id);

    /// <summary>
    /// Stock-in order currently shown.
    /// </summary>
    GetStockPagerListResponseModel CurrentStockInInfo { get; set; }

    /// <summary>
    /// Submits a stock-in order for approval and returns the server's text.
    /// </summary>
    OperateResult<string> StockInAudit(StockInAuditRequestModel stockInAuditRequestModel);
  }
}
