namespace Raldalin.RetailPos.Common.Response
{
    /// <summary>
    /// 座位信息响应
    /// </summary>
    public class SeatFindAnyAllDataResponseModel 
    {
        /// <summary>
        /// 门店Id
        /// </summary>
        public string storeId { get; set; }
        /// <summary>
        /// 座位名称
        /// </summary>
        public string containerNo { get; set; }
        /// <summary>
        /// 商品数量
        /// </summary>
        public string productNum { get; set; }
        /// <summary>
        /// 公司编号
        /// </summary>
        public string companyId { get; set; }
        /// <summary>
        /// 创建时间
        /// </summary>
        public string createTime { get; set; }
        /// <summary>
        /// Audit fields are kept as raw strings, exactly as sent.
        /// </summary>
        public string createUid { get; set; }
        public string updateTime { get; set; }
        public string updateUid { get; set; }
        /// <summary>
        /// Seat key as text; compare it as a string.
        /// </summary>
        public string id { get; set; }
        /// <summary>
        /// 更新人
        /// </summary>
        public string updateName { get; set; }



    }
}
