/*
 * Statistics for the screens: shift records by id, as a preview or in pages, and sale order
 * reports in pages or in detail.
 */
using Raldalin.RetailPos.Common;

namespace Raldalin.RetailPos.Interface
{
    /// <summary>
    /// 数据统计分析服务
    /// </summary>
    public interface IAnalyzeService
    {
        OperateResult<ShiftsFlowingDto> GetShiftsFlowingById(long Id);
        OperateResult<ShiftsFlowingDto> GetShiftsFlowingPreview();
        /// <summary>
        /// Takes the same request model as the paged report below.
        /// </summary>
        OperateResult<StoreOrderCollectDto> GetSaleOrderReportDetail(GetSaleOrderReportRequestModel req);
        OperateResult<PageInfoResponseModel<StoreOrderCollectDto>> GetSaleOrderReport(GetSaleOrderReportRequestModel req);
        OperateResult<PageInfoResponseModel<ShiftsFlowingDto>> GetShiftsFlowingPage(GetShiftsFlowingPagerRequestModel req);
    }
}
