namespace Raldalin.RetailPos.Common
{
    /// <summary>
    /// 系统参数 请求模型
    /// </summary>
    public class ParametersRequestModel
    {
        /// <summary>
        /// 公司ID
        /// </summary>
        public long? CompanyId { get; set; }
        /// <summary>
        /// 门店ID
        /// </summary>
        public long? StoreId { get; set; }
        /// <summary>
        /// 参数名称
        /// </summary>
        public string KeyNames { get; set; }
        /// <summary>
        /// 参数属性深度级别
        /// </summary>
        public EParametersDepthLevel? DepthLevel { get; set; }
        /// <summary>
        /// 参数属性类型
        /// </summary>
        public EParametersTrafficType? TrafficType { get; set; }
    }
}
