/*
 * Wraps the shift and sales-report endpoints of the POS backend for the analysis screens. Each
 * call builds a fresh POSRestClient, takes its path from UrlHelper and returns the client's
 * OperateResult unchanged. Query-style calls flatten the request model into a string dictionary
 * for Get, while lookups by id or by time send the value itself as the body of a Post. Except for
 * the sales-report detail call, exceptions are caught and turned into a Fail result carrying only
 * the exception message. The methods share no state, and no method in this class reads
 * CurrentShiftsFlowingPagerInfo; it is only stored here.
 */
using Raldalin.RetailPos.Common;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Raldalin.RetailPos.Interface
{
    /// <summary>
    /// 数据分析界面相关接口
    /// </summary>
    public class AnalyzeService : IAnalyzeService
    {


        /// <summary>
        /// 班次信息分页列表
        /// </summary>
        /// <param name="req">req</param>
        /// <returns></returns>
        public OperateResult<PageInfoResponseModel<ShiftsFlowingDto>> GetShiftsFlowingPage(GetShiftsFlowingPagerRequestModel req)
        {

            // Any exception, whether from flattening the request or from the client, becomes a
            // Fail result, so the screen gets a result object instead of an exception.
            try
            {
                // The class keeps no client between calls; each method creates its own.
                var client = new POSRestClient();
                var sourceDict = ObjectToDictionaryHelper.ToDictionary(req);
                // Values become strings for the query: a null property stays as a key with an
                // empty value, and every other value uses ToString, so a page index of 2 becomes
                // "2", and dates and decimals follow the current culture's format.
                var dic = sourceDict.ToDictionary(k => k.Key, k => k.Value == null ? "" : k.Value.ToString());
                var resultInfo = client.Get<PageInfoResponseModel<ShiftsFlowingDto>>(UrlHelper.UrlShiftsFlowingPage, dic);
                return resultInfo;

            }
            catch (Exception ex)
            {

                // Only the message is kept; the exception's type and stack trace are dropped.
                return OperateResult<PageInfoResponseModel<ShiftsFlowingDto>>.Fail(ex.Message);
            }

        }

        /// <summary>
        /// 根据Id获取班次信息
        /// </summary>
        /// <param name="Id">Id</param>
        /// <returns></returns>
        public OperateResult<ShiftsFlowingDto> GetShiftsFlowingById(long Id)
        {
            try
            {
                var client = new POSRestClient();
                var dic = new Dictionary<string, string>();
                // The id travels as the Post body, not in the URL; GetShiftsFlowingFindOne posts
                // to the same path with a string id.
                var resultInfo = client.Post<long, ShiftsFlowingDto>(UrlHelper.UrlShiftsFlowingFindOne, Id);
                return resultInfo;

            }
            catch (Exception ex)
            {

                return OperateResult<ShiftsFlowingDto>.Fail(ex.Message);
            }

        }


        /// <summary>
        /// 获取当前班次信息预览
        /// </summary>
        /// <returns></returns>
        public OperateResult<ShiftsFlowingDto> GetShiftsFlowingPreview()
        {
            try
            {
                var client = new POSRestClient();
                var dic = new Dictionary<string, string>();
                // An empty dictionary is passed, so this method adds no query parameters.
                var resultInfo = client.Get<ShiftsFlowingDto>(UrlHelper.UrlShiftsFlowingPreview, dic);
                return resultInfo;

            }
            catch (Exception ex)
            {

                return OperateResult<ShiftsFlowingDto>.Fail(ex.Message);
            }

        }

        /// <summary>
        /// 班次信息分页列表(历史信息)
        /// </summary>
        public GetShiftsFlowingPagerResponseModel CurrentShiftsFlowingPagerInfo { get; set; }


        /// <summary>
        /// 营业统计
        /// </summary>
        /// <param name="req">req</param>
        /// <returns></returns>
        public OperateResult<PageInfoResponseModel<StoreOrderCollectDto>> GetSaleOrderReport(GetSaleOrderReportRequestModel req)
        {
            try
            {
                var client = new POSRestClient();
                var sourceDict = ObjectToDictionaryHelper.ToDictionary(req);
                var dic = sourceDict.ToDictionary(k => k.Key, k => k.Value == null ? "" : k.Value.ToString());
                // Same flattening as GetShiftsFlowingPage; only the path and the page element type
                // differ.
                var resultInfo = client.Get<PageInfoResponseModel<StoreOrderCollectDto>>(UrlHelper.UrlSaleOrderReportRealTimePager, dic);
                return resultInfo;

            }
            catch (Exception ex)
            {

                return OperateResult<PageInfoResponseModel<StoreOrderCollectDto>>.Fail(ex.Message);
            }

        }

        /// <summary>
        /// 营业统计详情
        /// </summary>
        /// <param name="req">req</param>
        /// <returns></returns>
        public OperateResult<StoreOrderCollectDto> GetSaleOrderReportDetail(GetSaleOrderReportRequestModel req)
        {
            // There is no try block here, so an exception from flattening or from the client
            // reaches the caller instead of becoming a Fail result.
            var client = new POSRestClient();
            var sourceDict = ObjectToDictionaryHelper.ToDictionary(req);
            var dic = sourceDict.ToDictionary(k => k.Key, k => k.Value == null ? "" : k.Value.ToString());
            var resultInfo = client.Get<StoreOrderCollectDto>(UrlHelper.UrlSaleOrderReportRealTimePagerDetail, dic);
            return resultInfo;

        }


        /// <summary>
        /// 根据主键查询指定班次信息
        /// </summary>
        /// <param name="shiftId"></param>
        /// <returns></returns>
        public OperateResult<GetShiftsFlowingFindOneResponseModel> GetShiftsFlowingFindOne(string shiftId)
        {
            try
            {
                var client = new POSRestClient();

                // Shares its path with GetShiftsFlowingById but sends the id as a string and reads
                // a different response model.
                var resultInfo = client.Post<string, GetShiftsFlowingFindOneResponseModel>(UrlHelper.UrlShiftsFlowingFindOne, shiftId);
                return resultInfo;

            }
            catch (Exception ex)
            {

                return OperateResult<GetShiftsFlowingFindOneResponseModel>.Fail(ex.Message);
            }
        }

        /// <summary>
        /// 营业统计详情(历史订单)
        /// </summary>
        /// <param name="req">req</param>
        /// <returns></returns>
        public OperateResult<GetShiftsFlowingFindOneResponseModel> GetStoreOrderDetailByTime(GetStoreOrderDetailByTimeRequestModel req)
        {
            try
            {
                var client = new POSRestClient();

                // The whole request model goes into the Post body, unlike GetSaleOrderReport,
                // which sends its model as query parameters.
                var resultInfo = client.Post<GetStoreOrderDetailByTimeRequestModel, GetShiftsFlowingFindOneResponseModel>(UrlHelper.UrlGetStoreOrderDetailByTime, req);
                return resultInfo;

            }
            catch (Exception ex)
            {

                return OperateResult<GetShiftsFlowingFindOneResponseModel>.Fail(ex.Message);
            }
        }


        /// <summary>
        /// 营业统计详情(实时订单)
        /// </summary>
        /// <param name="id">id</param>
        /// <returns></returns>
        public OperateResult<GetShiftsFlowingFindOneResponseModel> GetStoreOrderDetail(long id)
        {
            try
            {
                var client = new POSRestClient();

                // Looks up one order's details by its numeric id, which is sent as the Post body.
                var resultInfo = client.Post<long, GetShiftsFlowingFindOneResponseModel>(UrlHelper.UrlGetStoreOrderDetail, id);
                return resultInfo;

            }
            catch (Exception ex)
            {

                return OperateResult<GetShiftsFlowingFindOneResponseModel>.Fail(ex.Message);
            }
        }

        /// <summary>
        /// 营业统计(仓库实时)
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public OperateResult<PageInfoResponseModel<GetSaleOrderReportResponseModel>> GetSaleOrderReportRealTimeStore(GetSaleOrderReportRequestModel req)
        {
            try
            {
                var client = new POSRestClient();
                // Flattened the same way as in GetSaleOrderReport, so null filters become empty
                // strings.
                var sourceDict = ObjectToDictionaryHelper.ToDictionary(req);
                var dic = sourceDict.ToDictionary(k => k.Key, k => k.Value == null ? "" : k.Value.ToString());
                var resultInfo = client.Get<PageInfoResponseModel<GetSaleOrderReportResponseModel>>(UrlHelper.UrlSaleOrderReportRealTimeStore, dic);
                return resultInfo;

            }
            catch (Exception ex)
            {

                return OperateResult<PageInfoResponseModel<GetSaleOrderReportResponseModel>>.Fail(ex.Message);
            }
        }

    }
}
