namespace Raldalin.RetailPos.Common
{
    /// <summary>
    /// 参数配置返回值
    /// </summary>
    public class ParametersResponseModel
    {
        /// <summary>
        /// 主键id
        /// </summary>
        public long Id { get; set; }

        /// <summary>
        /// 公司id
        /// </summary>
        public long CompanyId { get; set; }

        /// <summary>
        /// 门店id
        /// </summary>
        public long StoreId { get; set; }

        /// <summary>
        /// 参数名
        /// </summary>
        public EParametersKeyName KeyName { get; set; }

        /// <summary>
        /// 参数值
        /// </summary>
        public string KeyValue { get; set; }

        /// <summary>
        /// 参数名称
        /// </summary>
        public string KeyNameTitle { get; set; }
    }
}
