using Raldalin.RetailPos.Common.Response;
using System.Collections.Generic;

namespace Raldalin.RetailPos.Common.Request
{
    /// <summary>
    /// POST:创建盘点#11
    /// </summary>
    public class StockTakingCreateRequestModel
    {
        /// <summary>
        /// 盘点单号
        /// </summary>
        public string no { get; set; }

        /// <summary>
        /// 门店id
        /// </summary>
        public string storeId { get; set; }

        /// <summary>
        /// 门店名称
        /// </summary>
        public string storeName { get; set; }

        /// <summary>
        /// 单据状态 0新建 1待审核 2审核不通过 3审核通过 
        /// </summary>
        public int state { get; set; }

        /// <summary>
        /// 单据状态名称
        /// </summary>
        public string stateName { get; set; }

        /// <summary>
        /// 盘点类型 0全部 1品类 2货柜 3条码
        /// </summary>
        public int mode { get; set; }

        /// <summary>
        /// 盘点类型名称
        /// </summary>
        public string modeName { get; set; }

        /// <summary>
        /// 有盈亏 true，false没有
        /// </summary>
        public bool isDiff { get; set; }

        /// <summary>
        /// 盘点范围（ID用逗号隔开）
        /// </summary>
        public string target { get; set; }

        /// <summary>
        /// 盘点数量
        /// </summary>
        public int number { get; set; }

        /// <summary>
        /// 审核人ID
        /// </summary>
        public string auditUid { get; set; }

        /// <summary>
        /// 审核时间
        /// </summary>
        public string auditTime { get; set; }

        /// <summary>
        /// 创建人名称
        /// </summary>
        public string createUserName { get; set; }

        /// <summary>
        /// 审核人名称
        /// </summary>
        public string auditUserName { get; set; }

        /// <summary>
        /// 盘点明细
        /// </summary>
        public List<StockTakingDetail> details { get; set; }

        /// <summary>
        /// 通用接口基类
        /// </summary>
        public string companyId { get; set; }

        /// <summary>
        /// The audit fields below are plain strings, so timestamps keep whatever format the caller
        /// supplies.
        /// </summary>
        public string createTime { get; set; }

        public string createUid { get; set; }

        public string updateTime { get; set; }

        public string updateUid { get; set; }

        /// <summary>
        /// id is empty for a new record. Mode codes are 0 whole store, 1 category, 2 cabinet, 3
        /// barcode, and target lists the matching ids separated by commas.
        /// </summary>
        public string id { get; set; }
    }
}
