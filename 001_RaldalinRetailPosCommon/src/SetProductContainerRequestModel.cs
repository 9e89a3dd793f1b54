namespace Raldalin.RetailPos.Common
{
    /// <summary>
    /// 设置销售货位请求实体
    /// </summary>
    public class SetProductContainerRequestModel
    {
        /// <summary>
        /// 要设置销售货位的商品编号
        /// </summary>
        public string Ids { get; set; }
        /// <summary>
        /// 设置的销售货位编号
        /// </summary>
        public string ProductContainerIds { get; set; }
    }
}
