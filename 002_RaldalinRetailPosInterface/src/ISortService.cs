using Raldalin.RetailPos.Common.Request;
using Raldalin.RetailPos.Common.Response;
using System.Collections.Generic;

namespace Raldalin.RetailPos.Interface {
  /// <summary>
  /// Stocktaking service, with a large stocktake covering many products.
  /// </summary>
  public interface ISortService {
    /// <summary>
    /// Request used by ResponseStocktakingdetaiModel, so set it before calling that method.
    /// </summary>
    StockTakingDetailRequestModel RequestStockTakingDetailModel { get; set; }
    /// <summary>
    /// 超大盘点详情
    /// </summary>
    StockTakingDetaiResponseModel ResponseStocktakingdetaiModel();

    /// <summary>
    /// 创建超大盘点
    /// </summary>
    StockTakingCreateResponseModel ResponseStockTakingCreateModel(StockTakingCreateRequestModel req);

    /// <summary>
    /// 超大盘点条件查询
    /// </summary>
    /// <param name="req"></param>
    /// <returns></returns>
    StockTakingQueryResponseModel ResponseStockTakingQueryModel(StockTakingQueryRequestModel req);

    /// <summary>
    /// Stocktake currently open.
    /// </summary>
    StockTakingInfo CurrentStocktakingInfo { get; set; }
    /// <summary>
    /// Loads a stocktake's contents by its id.
    /// </summary>
    StockTakingContentResponseModel ResponseStockTakingListQueryIdModel(string id);

    /// <summary>
    /// 超大盘点汇总
    /// </summary>
    /// <param name="req"></param>
    /// <returns></returns>
    StockTakingProfitlossResponseModel ResponseStockTakingProfitlossModel(StockTakingProfitlossRequestModel req);

    /// <summary>
    /// 超大盘点重新盘点
    /// </summary>
    /// <param name="list"></param>
    /// <param name="id"></param>
    /// <returns></returns>
    StockTakingInventoryResponseModel ResponseStockTakingInventoryModel(object list, string id);

    /// <summary>
    /// 确定超大盘点
    /// </summary>
    /// <returns></returns>
    StockTakingConfirmResponseModel ResponseStockTakingConfirmModel(object list, string id);
    /// <summary>
    /// Whether stock is being counted by scanning.
    /// </summary>
    bool IsOrderScan { get; set; }
    /// <summary>
    /// 超大盘点审核
    /// </summary>
    /// <param name="list"></param>
    /// <param name="id"></param>
    /// <returns></returns>
    StockTakingAuditResponseModel ResponseStockTakingAuditModel(object list, string id);
    /// <summary>
    /// Finds a stocktake line by keyword.
    /// </summary>
    StockTakingDetail GetProductByKeyword(string key);
    StockTakingDetail CurrentStockTakingDetail { get; set; }

    /// <summary>
    /// Number of lines not yet counted.
    /// </summary>
    int UnSortNum { get; set; }
    List<StockTakingDetail> ListStockTakingDetails { get; set; }
  }
}
