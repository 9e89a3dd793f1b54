/*
 * Holds one stock-taking document's header fields and its detail lines as received in JSON. The
 * details stay raw until ListDetails parses them into StockTakingDetail objects.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace Raldalin.RetailPos.Common.Response
{
    /// <summary>
    /// 添加 货品  查询
    /// </summary>
    public class StockTakingListInfo
    {
        /// <summary>
        /// 单据号
        /// </summary>
        public string no { get; set; }
        /// <summary>
        /// 门店ID
        /// </summary>
        public string storeId { get; set; }
        public string storeName { get; set; }
        /// <summary>
        /// state
        /// </summary>
        public int state { get; set; }
        public string stateName { get; set; }
        public int mode { get; set; }
        public string modeName { get; set; }
        public bool isDiff { get; set; }
        public string target { get; set; }
        public int number { get; set; }
        public string auditUid { get; set; }
        public string auditTime { get; set; }
        public string createUserName { get; set; }
        public string auditUserName { get; set; }

        /// <summary>
        /// Kept as object so the raw JSON can be stored as it arrives; read the lines through
        /// ListDetails.
        /// </summary>
        public object details { get; set; }

        /// <summary>
        /// 返回型ListDetails
        /// </summary>
        public List<StockTakingDetail> ListDetails
        {
            // Parses details again on every read, so edits to the returned lines are not written
            // back, and each read costs a full parse.
            get
            {
                var result = new List<StockTakingDetail>();
                // Null details give an empty list instead of null.
                if (details != null)
                    return JsonConvert.DeserializeObject<List<StockTakingDetail>>(details.ToString());
                else
                    return result;
            }
        }

        /// <summary>
        /// Record bookkeeping fields, all kept as strings, times included.
        /// </summary>
        public string companyId { get; set; }
        public string createTime { get; set; }
        public string createUid { get; set; }
        public string updateTime { get; set; }
        public string updateUid { get; set; }
        public string id { get; set; }
    }
}
