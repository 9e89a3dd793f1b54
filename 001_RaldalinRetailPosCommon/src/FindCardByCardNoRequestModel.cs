namespace Raldalin.RetailPos.Common
{
    /// <summary>
    /// 获取未使用的卡详情请求实体
    /// </summary>
    public class FindCardByCardNoRequestModel
    {
        /// <summary>
        /// 公司ID
        /// </summary>
        public long CompanyId { get; set; }
        /// <summary>
        /// 卡号
        /// </summary>
        public string CardNo { get; set; }
    }
}
