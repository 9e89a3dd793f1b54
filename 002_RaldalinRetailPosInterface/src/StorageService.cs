using System;
using System.Linq;
using Raldalin.RetailPos.Common;

namespace Raldalin.RetailPos.Interface
{
    /// <summary>
    /// 入库单服务: stock-in orders (goods receipts) of the store, their details and their audit.
    /// Exceptions become a failed result, so callers only need to check Successed.
    /// </summary>
    public class StorageService : IStorageService
    {
        /// <summary>
        /// 当前入库单
        /// </summary>
        public GetStockPagerListResponseModel CurrentStockInInfo { get; set; }

        /// <summary>
        /// 入库单列表 (GET StockInOrder/GetPagerList); null request values are sent as empty strings.
        /// </summary>
        public OperateResult<PageInfoResponseModel<GetStockPagerListResponseModel>> GetStockPagerList(GetStockPagerListRequestModel getStockPagerListRequestModel)
        {
            try
            {
                var requestParams = getStockPagerListRequestModel.ToDictionary()
                    .ToDictionary(k => k.Key, k => k.Value == null ? "" : k.Value.ToString());
                return new POSRestClient().Get<PageInfoResponseModel<GetStockPagerListResponseModel>>(UrlHelper.UrlStockInPagerList, requestParams);
            }
            catch (Exception e)
            {
                return OperateResult<PageInfoResponseModel<GetStockPagerListResponseModel>>.Fail(e.Message);
            }
        }

        /// <summary>
        /// 入库单详情 (GET StockInOrder/{id})
        /// </summary>
        public OperateResult<GetStockPagerListResponseModel> GetStockInOrderDetail(long Id)
        {
            try
            {
                return new POSRestClient().Get<GetStockPagerListResponseModel>(UrlHelper.UrlStockInDetail + Id);
            }
            catch (Exception e)
            {
                return OperateResult<GetStockPagerListResponseModel>.Fail(e.Message);
            }
        }

        /// <summary>
        /// 入库单审核 (POST StockInOrder/Audit {Id, AuditState, AuditNote})
        /// </summary>
        public OperateResult<string> StockInAudit(StockInAuditRequestModel stockInAuditRequestModel)
        {
            try
            {
                return new POSRestClient().Post<StockInAuditRequestModel, string>(UrlHelper.UrlStockInAudit, stockInAuditRequestModel);
            }
            catch (Exception e)
            {
                return OperateResult<string>.Fail(e.Message);
            }
        }
    }
}
