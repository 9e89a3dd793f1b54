namespace Raldalin.RetailPos.Common
{
    #region  收银员明细
    /// <summary>
    /// 收银员明细
    /// </summary>
    public class AnalyzeCashierDetailModel
    {
        /// <summary>
        /// 收银员
        /// </summary>
        public string Cashier { get; set; }

        /// <summary>
        /// 门店
        /// </summary>
        public string Shop { get; set; }

        /// <summary>
        /// 交班日期
        /// </summary>
        public string HandTime { get; set; }

        /// <summary>
        /// 班次
        /// </summary>
        public string Shift { get; set; }

        /// <summary>
        /// 上班时间
        /// </summary>
        public string OnBalance { get; set; }

        /// <summary>
        /// 下班时间
        /// </summary>
        public string OffBalance { get; set; }

        /// <summary>
        /// 首笔时间
        /// </summary>
        public string FirstTime { get; set; }

        /// <summary>
        /// 尾笔时间
        /// </summary>
        public string LastTime { get; set; }

        /// <summary>
        /// 时段销量
        /// </summary>
        public string CountTime { get; set; }

        /// <summary>
        /// 说明
        /// </summary>
        public string Memo { get; set; }

        /// <summary>
        /// 成交额
        /// </summary>
        public string DealAmount { get; set; }

        /// <summary>
        /// 加收成交额
        /// </summary>
        public string AddDealAmount { get; set; }

        /// <summary>
        /// 成交笔数
        /// </summary>
        public string DealQty { get; set; }

        /// <summary>
        /// 加收成交笔数
        /// </summary>
        public string AddDealQty { get; set; }

        /// <summary>
        /// 实收额
        /// </summary>
        public string ActAmount { get; set; }

        /// <summary>
        /// 加收实收额
        /// </summary>
        public string AddActAmount { get; set; }

        /// <summary>
        /// 实收笔数
        /// </summary>
        public string ActQty { get; set; }

        /// <summary>
        /// 加收实收笔数
        /// </summary>
        public string AddActQty { get; set; }

        /// <summary>
        /// 销售额
        /// </summary>
        public string SaleAmount { get; set; }

        /// <summary>
        /// 销售笔数
        /// </summary>
        public string SaleQty { get; set; }

        /// <summary>
        /// 赊账额
        /// </summary>
        public string CreditAmount { get; set; }

        /// <summary>
        /// 赊账笔数
        /// </summary>
        public string CreditQty { get; set; }

        /// <summary>
        /// 赠送额
        /// </summary>
        public string GiftAmount { get; set; }

        /// <summary>
        /// 赠送笔数
        /// </summary>
        public string GiftQty { get; set; }

        /// <summary>
        /// 抹零额
        /// </summary>
        public string ZeroAmount { get; set; }

        /// <summary>
        /// 抹零笔数
        /// </summary>
        public string ZeroQty { get; set; }

        /// <summary>
        /// 换货额
        /// </summary>
        public string ChangeAmount { get; set; }

        /// <summary>
        /// 换货笔数
        /// </summary>
        public string ChangeQty { get; set; }

        /// <summary>
        /// 退货额
        /// </summary>
        public string ChargeAmount { get; set; }

        /// <summary>
        /// 退货笔数
        /// </summary>
        public string ChargeQty { get; set; }

        /// <summary>
        /// 退款额
        /// </summary>
        public string RefundAmount { get; set; }

        /// <summary>
        /// 退款笔数
        /// </summary>
        public string RefundQty { get; set; }

        /// <summary>
        /// 免单额
        /// </summary>
        public string FreeAmount { get; set; }

        /// <summary>
        /// 免单笔数
        /// </summary>
        public string FreeQty { get; set; }

        /// <summary>
        /// 折扣额
        /// </summary>
        public string DiscountAmount { get; set; }

        /// <summary>
        /// 折扣笔数
        /// </summary>
        public string DiscountQty { get; set; }

        /// <summary>
        /// 会员卡支付金额
        /// </summary>
        public string MemberAmount { get; set; }

        /// <summary>
        /// 会员卡支付笔数
        /// </summary>
        public string MemberQty { get; set; }

        /// <summary>
        /// 微信收款额
        /// </summary>
        public string WxRecAmount { get; set; }

        /// <summary>
        /// 微信收款笔数
        /// </summary>
        public string WxRecQty { get; set; }

        /// <summary>
        /// 支付宝收款额
        /// </summary>
        public string AliRecAmount { get; set; }

        /// <summary>
        /// 支付宝收款笔数
        /// </summary>
        public string AliRecQty { get; set; }

        /// <summary>
        /// 现金收款额
        /// </summary>
        public string CashRecAmount { get; set; }

        /// <summary>
        /// 现金收款笔数
        /// </summary>
        public string CashRecQty { get; set; }

        /// <summary>
        /// 刷卡金额
        /// </summary>
        public string CardRecAmount { get; set; }

        /// <summary>
        /// 刷卡笔数
        /// </summary>
        public string CardRecQty { get; set; }

        /// <summary>
        /// 收款金额小计
        /// </summary>
        public string TotalRecAmount { get; set; }

        /// <summary>
        /// 收款笔数小计
        /// </summary>
        public string TotalRecQty { get; set; }

        /// <summary>
        /// 微信退款额
        /// </summary>
        public string WxBackAmount { get; set; }

        /// <summary>
        /// 微信退款笔数
        /// </summary>
        public string WxBackQty { get; set; }

        /// <summary>
        /// 支付宝退款额
        /// </summary>
        public string AliBackAmount { get; set; }

        /// <summary>
        /// 支付宝退款笔数
        /// </summary>
        public string AliBackQty { get; set; }

        /// <summary>
        /// 现金退款额
        /// </summary>
        public string CashBackAmount { get; set; }

        /// <summary>
        /// 现金退款笔数
        /// </summary>
        public string CashBackQty { get; set; }

        /// <summary>
        /// 刷卡退款额
        /// </summary>
        public string CardBackAmount { get; set; }

        /// <summary>
        /// 刷卡退款笔数
        /// </summary>
        public string CardBackQty { get; set; }

        /// <summary>
        /// 退款额小计
        /// </summary>
        public string TotalBackAmount { get; set; }

        /// <summary>
        /// 退款笔数小计
        /// </summary>
        public string TotalBackQty { get; set; }
    }
    #endregion

    #region  门店销售明细
    /// <summary>
    /// 门店统计分析销售明细数据模型
    /// </summary>
    public class AnalyzeShopDetailModel
    {
        /// <summary>
        /// 门店
        /// </summary>
        public string Shop { get; set; }

        /// <summary>
        /// 交班日期
        /// </summary>
        public string HandTime { get; set; }

        /// <summary>
        /// 班次
        /// </summary>
        public string Shift { get; set; }

        /// <summary>
        /// 首笔时间
        /// </summary>
        public string FirstTime { get; set; }

        /// <summary>
        /// 尾笔时间
        /// </summary>
        public string LastTime { get; set; }

        /// <summary>
        /// 成交额
        /// </summary>
        public string DealAmount { get; set; }

        /// <summary>
        /// 加收成交额
        /// </summary>
        public string AddDealAmount { get; set; }

        /// <summary>
        /// 成交笔数
        /// </summary>
        public string DealQty { get; set; }

        /// <summary>
        /// 加收成交笔数
        /// </summary>
        public string AddDealQty { get; set; }

        /// <summary>
        /// 实收额
        /// </summary>
        public string ActAmount { get; set; }

        /// <summary>
        /// 加收实收额
        /// </summary>
        public string AddActAmount { get; set; }

        /// <summary>
        /// 实收笔数
        /// </summary>
        public string ActQty { get; set; }

        /// <summary>
        /// 加收实收笔数
        /// </summary>
        public string AddActQty { get; set; }

        /// <summary>
        /// 销售额
        /// </summary>
        public string SaleAmount { get; set; }

        /// <summary>
        /// 销售笔数
        /// </summary>
        public string SaleQty { get; set; }

        /// <summary>
        /// 赊账额
        /// </summary>
        public string CreditAmount { get; set; }

        /// <summary>
        /// 赊账笔数
        /// </summary>
        public string CreditQty { get; set; }

        /// <summary>
        /// 赠送额
        /// </summary>
        public string GiftAmount { get; set; }

        /// <summary>
        /// 赠送笔数
        /// </summary>
        public string GiftQty { get; set; }

        /// <summary>
        /// 抹零额
        /// </summary>
        public string ZeroAmount { get; set; }

        /// <summary>
        /// 抹零笔数
        /// </summary>
        public string ZeroQty { get; set; }

        /// <summary>
        /// 换货额
        /// </summary>
        public string ChangeAmount { get; set; }

        /// <summary>
        /// 换货笔数
        /// </summary>
        public string ChangeQty { get; set; }

        /// <summary>
        /// 退货额
        /// </summary>
        public string ChargeAmont { get; set; }

        /// <summary>
        /// 退货笔数
        /// </summary>
        public string ChargeQty { get; set; }

        /// <summary>
        /// 退款额
        /// </summary>
        public string RefundAmount { get; set; }

        /// <summary>
        /// 退款笔数
        /// </summary>
        public string RefundQty { get; set; }

        /// <summary>
        /// 免单额
        /// </summary>
        public string FreeAmount { get; set; }

        /// <summary>
        /// 免单笔数
        /// </summary>
        public string FreeQty { get; set; }

        /// <summary>
        /// 折扣额
        /// </summary>
        public string DiscountAmount { get; set; }

        /// <summary>
        /// 折扣笔数
        /// </summary>
        public string DiscountQty { get; set; }

        /// <summary>
        /// 会员卡支付金额
        /// </summary>
        public string MemberAmount { get; set; }

        /// <summary>
        /// 会员卡支付笔数
        /// </summary>
        public string MemberQty { get; set; }

        /// <summary>
        /// 微信收款额
        /// </summary>
        public string WxRecAmount { get; set; }

        /// <summary>
        /// 微信收款笔数
        /// </summary>
        public string WxRecQty { get; set; }

        /// <summary>
        /// 支付宝收款额
        /// </summary>
        public string AliRecAmount { get; set; }

        /// <summary>
        /// 支付宝收款笔数
        /// </summary>
        public string AliRecQty { get; set; }

        /// <summary>
        /// 现金收款额
        /// </summary>
        public string CashRecAmount { get; set; }

        /// <summary>
        /// 现金收款笔数
        /// </summary>
        public string CashRecQty { get; set; }

        /// <summary>
        /// 刷卡金额
        /// </summary>
        public string CardRecAmount { get; set; }

        /// <summary>
        /// 刷卡笔数
        /// </summary>
        public string CardRecQty { get; set; }

        /// <summary>
        /// 收款金额小计
        /// </summary>
        public string TotalRecAmount { get; set; }

        /// <summary>
        /// 收款笔数小计
        /// </summary>
        public string TotalRecQty { get; set; }

        /// <summary>
        /// 微信退款额
        /// </summary>
        public string WxBackAmount { get; set; }

        /// <summary>
        /// 微信退款笔数
        /// </summary>
        public string WxBackQty { get; set; }

        /// <summary>
        /// 支付宝退款额
        /// </summary>
        public string AliBackAmount { get; set; }

        /// <summary>
        /// 支付宝退款笔数
        /// </summary>
        public string AliBackQty { get; set; }

        /// <summary>
        /// 现金退款额
        /// </summary>
        public string CashBackAmount { get; set; }

        /// <summary>
        /// 现金退款笔数
        /// </summary>
        public string CashBackQty { get; set; }

        /// <summary>
        /// 刷卡退款额
        /// </summary>
        public string CardBackAmount { get; set; }

        /// <summary>
        /// 刷卡退款笔数
        /// </summary>
        public string CardBackQty { get; set; }

        /// <summary>
        /// 退款额小计
        /// </summary>
        public string TotalBackAmount { get; set; }

        /// <summary>
        /// 退款笔数小计
        /// </summary>
        public string TotalBackQty { get; set; }
    }
    #endregion
}
