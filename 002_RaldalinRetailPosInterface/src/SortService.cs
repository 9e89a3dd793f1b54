/*
 * Drives stock taking against the web API. It creates and queries stock-taking sheets, loads their
 * content and profit-loss summaries, imports counted lines, confirms them, submits them for audit
 * and looks up products to add. Each call builds a query string or JSON body, calls WebApiHelper
 * and deserializes the reply with Json.NET, returning null when the reply cannot be parsed; errors
 * from the request itself are not caught. The service also holds state shared by its callers: the
 * current sheet and line, the detail request parameters, the scan flag, the unsorted count and the
 * candidate list that GetProductByKeyword fills.
 */
using System;
using System.Collections.Generic;
using Raldalin.RetailPos.Common.Request;
using Raldalin.RetailPos.Common.Response;
using Newtonsoft.Json;

namespace Raldalin.RetailPos.Interface
{
    public class SortService : ISortService
    {
        public StockTakingDetaiResponseModel ResponseStocktakingdetaiModel()
        {
            // Takes its parameters from the RequestStockTakingDetailModel property, so callers set
            // that property before calling; by default it is an empty request.
            string UrlStocktakingdetai = ClassHelper.GetEntityToPostString(RequestStockTakingDetailModel);
            // The request sits outside the try block, so only a parse failure yields null, and a
            // failed request throws to the caller.
            string Response = WebApiHelper.GetRequest(UrlHelper.UrlStockTakingDetail + UrlStocktakingdetai);
            try
            {
                StockTakingDetaiResponseModel stockTakingDetaiResponseModel = JsonConvert.DeserializeObject<StockTakingDetaiResponseModel>(Response);
                return stockTakingDetaiResponseModel;
            }
            catch (Exception)
            {
                return null;
            }
        }

        public StockTakingCreateResponseModel ResponseStockTakingCreateModel(StockTakingCreateRequestModel req)
        {
            // Posts req as the body to the stock-taking endpoint. A reply that does not parse into
            // the model returns null.
            string responseResult = WebApiHelper.GetResponseData(req, UrlHelper.UrlStockTaking);
            try
            {
                StockTakingCreateResponseModel stockTakingCreateResponseModel = JsonConvert.DeserializeObject<StockTakingCreateResponseModel>(responseResult);
                return stockTakingCreateResponseModel;
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// 盘点单查询
        /// </summary>
        public StockTakingQueryResponseModel ResponseStockTakingQueryModel(StockTakingQueryRequestModel req)
        {
            // The endpoint used for creation is queried here with GET, with the request's fields
            // as the query string.
            string query = ClassHelper.GetEntityToPostString(req);
            string responseResult = WebApiHelper.GetRequest(UrlHelper.UrlStockTaking + query);
            try
            {
                StockTakingQueryResponseModel stockTakingQueryResponseModel = JsonConvert.DeserializeObject<StockTakingQueryResponseModel>(responseResult);
                return stockTakingQueryResponseModel;
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// 当前盘点单信息
        /// </summary>
        public StockTakingInfo CurrentStocktakingInfo
        {
            get; set;
        }

        /// <summary>
        /// 盘点单值查询
        /// </summary>
        public StockTakingContentResponseModel ResponseStockTakingListQueryIdModel(string id)
        {
            // The id is appended to the URL as is, with no encoding.
            string responseResult = WebApiHelper.GetRequest(UrlHelper.UrlStockTakingId + id);
            try
            {
                StockTakingContentResponseModel stockTakingContentResponseModel = JsonConvert.DeserializeObject<StockTakingContentResponseModel>(responseResult);
                return stockTakingContentResponseModel;
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// 盘点单汇总列表
        /// </summary>
        public StockTakingProfitlossResponseModel ResponseStockTakingProfitlossModel(StockTakingProfitlossRequestModel req)
        {
            string query = ClassHelper.GetEntityToPostString(req);
            string responseResult = WebApiHelper.GetRequest(UrlHelper.UrlStockTakingProfitloss + query);
            try
            {
                StockTakingProfitlossResponseModel stockTakingProfitlossResponseModel = JsonConvert.DeserializeObject<StockTakingProfitlossResponseModel>(responseResult);
                return stockTakingProfitlossResponseModel;
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// 盘点明细导入
        /// </summary>
        public StockTakingInventoryResponseModel ResponseStockTakingInventoryModel(object list, string id)
        {
            // The list is serialized here, so any object shape is accepted and sent as JSON; the
            // sheet id is appended to the endpoint path.
            string stringJson = JsonConvert.SerializeObject(list);
            string responseResult = WebApiHelper.GetResponseData(stringJson, UrlHelper.UrlStockTakingInventory + id);
            try
            {
                StockTakingInventoryResponseModel stockTakingInventoryResponseModel = JsonConvert.DeserializeObject<StockTakingInventoryResponseModel>(responseResult);
                return stockTakingInventoryResponseModel;
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// 盘点数据保存
        /// </summary>
        public StockTakingConfirmResponseModel ResponseStockTakingConfirmModel(object list, string id)
        {
            string stringJson = JsonConvert.SerializeObject(list);
            string responseData = WebApiHelper.GetResponseData(stringJson, UrlHelper.UrlStockTakingConfirm + id);
            try
            {
                StockTakingConfirmResponseModel stockTakingConfirmResponseModel = JsonConvert.DeserializeObject<StockTakingConfirmResponseModel>(responseData);
                return stockTakingConfirmResponseModel;
            }
            catch (Exception)
            {
                return null;
            }
        }

        public bool IsOrderScan
        {
            get; set;
        }

        /// <summary>
        /// 提交审核
        /// </summary>
        public StockTakingAuditResponseModel ResponseStockTakingAuditModel(object list, string id)
        {
            string stringJson = JsonConvert.SerializeObject(list);
            string responseData = WebApiHelper.GetResponseData(stringJson, UrlHelper.UrlStockTakingAudit + id);
            try
            {
                StockTakingAuditResponseModel stockTakingAuditResponseModel = JsonConvert.DeserializeObject<StockTakingAuditResponseModel>(responseData);
                return stockTakingAuditResponseModel;
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// 盘点添加商品信息
        /// </summary>
        public StockTakingDetail GetProductByKeyword(string key)
        {
            // Needs a completed login through Api.LoginService to supply the store id.
            SkuProductRequestModel modal = new SkuProductRequestModel
            {
                StoreId = Api.LoginService.CurrentLoginUserInfo.Store.Id.ToString(),
                Keyword = key

            };
            string getbodyString = ClassHelper.GetEntityToPostString(modal);
            // Replace removes every "api/" in the server base, so the SKU endpoint is resolved
            // from the base without that segment.
            string getSkuProductResponseData = WebApiHelper.GetRequest(UrlHelper.UrlServer.Replace("api/", "") + UrlHelper.UrlGetSkuProduct + getbodyString);
            // Deserialization happens before the empty check; a malformed body leaves the result
            // null.
            SkuPruductResponseModel skuPruduct = null;
            try
            {
                skuPruduct = JsonConvert.DeserializeObject<SkuPruductResponseModel>(getSkuProductResponseData);
            }
            catch (Exception)
            {
                skuPruduct = null;
            }
            // Cleared on every call, including when the search fails, so the list only ever holds
            // the candidates of the latest search.
            ListStockTakingDetails.Clear();
            if (getSkuProductResponseData != "" && skuPruduct != null && skuPruduct.ListSku != null)
            {
                #region 比对商品数据转化为盘点数据
                // A missing result or SKU list is treated as no match.
                List<SkuDataProductResponseModel> list = skuPruduct.ListSku;
                // The return value and the list together give the outcome. No match returns null
                // with an empty list, and one match returns its detail with the list left empty.
                // Several matches return null with all of them in ListStockTakingDetails, so three
                // SKUs give null and a three-entry list, and callers check the list when null
                // comes back.
                switch (list.Count)
                {
                    case 0:
                        return null;

                    case 1:
                        return SkuDataProductResponseModel2StockTakingDetail(list[0]);

                    default:
                        foreach (SkuDataProductResponseModel item in list)
                        {
                            ListStockTakingDetails.Add(SkuDataProductResponseModel2StockTakingDetail(item));
                        }
                        return null;
                }
                #endregion
            }
            // Reached when the body is empty or unparsable, or has no SKU list, and the list stays
            // empty.
            return null;



        }

        /// <summary>
        /// 当前盘点条目信息
        /// </summary>
        public StockTakingDetail CurrentStockTakingDetail
        {
            get; set;
        }
        /// <summary>
        /// 未点单数量
        /// </summary>
        public int UnSortNum
        {
            get;set;
        }

        /// <summary>
        /// SKU 商品转盘点明细
        /// </summary>
        private StockTakingDetail SkuDataProductResponseModel2StockTakingDetail(SkuDataProductResponseModel p)
        {
            // Batch fields come from the first batch when there is one, else empty strings, and
            // counts and amounts start as the string "0". ListBatch must not be null, since its
            // Count and its enumeration below are used without a check.
            StockTakingDetail detail = new StockTakingDetail
            {
                productCode = p.productCode,
                productName = p.productName,
                productSkuName = p.productSkuName,
                barCode = p.barCode,
                unit = p.unitName,
                id = p.productId,
                productSkuId = p.productSkuId,
                unitId = p.unitId,
                batchNo = p.ListBatch.Count == 0 ? "" : p.ListBatch[0].batchNo,
                productionDate = p.ListBatch.Count == 0 ? "" : p.ListBatch[0].productionDate,
                productId = p.productId,
                mode = 1,
                source = 0,  //盘点设备来源 0主盘 1复盘
                stockNum = "0",
                sysPrice = p.sysPrice,
                diffConfirm = true,
                inventoryNum = "0",
                profitLossAmount = "0",
                profitLossNumber = "0"
            };
            // Every batch number, the first included, is added to listBatch, so a product with two
            // batches carries both while batchNo shows only the first.
            foreach (SkuDataProductBatchResponseModel item in p.ListBatch)
            {
                detail.listBatch.Add(item.batchNo);
            }
            return detail;
        }

        /// <summary>
        /// 参数
        /// </summary>
        public StockTakingDetailRequestModel RequestStockTakingDetailModel
        {
            // Starts as an empty request and is read by ResponseStocktakingdetaiModel. It is never
            // reset, so a later call reuses the last values set.
            get; set;
        } = new StockTakingDetailRequestModel();

        public List<StockTakingDetail> ListStockTakingDetails
        {
            // Filled only by GetProductByKeyword when a search matches more than one SKU.
            get; set;
        } = new List<StockTakingDetail>();
    }
}
