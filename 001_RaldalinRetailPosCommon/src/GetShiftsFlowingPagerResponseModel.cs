namespace Raldalin.RetailPos.Common
{
    /// <summary>
    /// Shift handover record for one store. Property names are lower camel case, and a few are
    /// Pascal case, as the serialized field names appear to follow the service's own spelling, so
    /// renaming a property may stop it from binding. Times are kept as strings, so any parsing or
    /// formatting is left to the caller. Each amount is paired with an int count of orders, for
    /// example saleAmount with saleCount.
    /// </summary>
    public class GetShiftsFlowingPagerResponseModel:BaseResponseModel
    {
        /// <summary>
        /// 交班门店ID
        /// </summary>
        public string storeId { get; set; }
        /// <summary>
        /// 交班门店名
        /// </summary>
        public string storeName { get; set; }
        /// <summary>
        /// 流水号
        /// </summary>
        public string shiftsFlowingNo { get; set; }
        /// <summary>
        /// 班次编号
        /// </summary>
        public string shiftsId { get; set; }
        /// <summary>
        /// 班次类型Id
        /// </summary>
        public int shiftsTypeId { get; set; }
        /// <summary>
        /// 班次名称
        /// </summary>
        public string shiftsName { get; set; }
        /// <summary>
        /// 班次状态
        /// </summary>
        public string state { get; set; }
        /// <summary>
        /// 班次状态名
        /// </summary>
        public string stateName { get; set; }
        /// <summary>
        /// 开始时间
        /// </summary>
        public string firstOrderTime { get; set; }
        /// <summary>
        /// 截止时间
        /// </summary>
        public string lastOrderTime { get; set; }
        /// <summary>
        /// 交班时间
        /// </summary>
        public string passTime { get; set; }
        /// <summary>
        /// 期初备用金
        /// </summary>
        public decimal startAmount { get; set; }
        /// <summary>
        /// 期末备用金
        /// </summary>
        public decimal endAmount { get; set; }
        /// <summary>
        /// 营业额
        /// </summary>
        public decimal businessAmount { get; set; }
        /// <summary>
        /// 营业笔数
        /// </summary>
        public int businessCount { get; set; }
        /// <summary>
        /// 实收额
        /// </summary>
        public decimal receiptsAmount { get; set; }
        /// <summary>
        /// 实收额订单笔数
        /// </summary>
        public int receiptsCount { get; set; }
        /// <summary>
        /// 销售额
        /// </summary>
        public decimal saleAmount { get; set; }
        /// <summary>
        /// 销售笔数
        /// </summary>
        public int saleCount { get; set; }
        /// <summary>
        /// 实收额
        /// </summary>
        public decimal saleReceiptsAmount { get; set; }
        /// <summary>
        /// 实收额订单笔数
        /// </summary>
        public int saleReceiptsCount { get; set; }
        /// <summary>
        /// 结算额
        /// </summary>
        public decimal settleAmount { get; set; }
        /// <summary>
        /// 结算笔数
        /// </summary>
        public int settleCount { get; set; }
        /// <summary>
        /// 抹零额
        /// </summary>
        public decimal molingAmount { get; set; }
        /// <summary>
        /// 抹零笔数
        /// </summary>
        public int molingCount { get; set; }
        /// <summary>
        /// 找币额
        /// </summary>
        public decimal changeAmount { get; set; }
        /// <summary>
        /// 找币订单数
        /// </summary>
        public int changeCount { get; set; }
        /// <summary>
        /// 会员充值额
        /// </summary>
        public decimal rechargeAmount { get; set; }
        /// <summary>
        /// 会员充值笔数
        /// </summary>
        public int rechargeCount { get; set; }
        /// <summary>
        /// 赠送金额
        /// </summary>
        public decimal giveAmount { get; set; }
        /// <summary>
        /// 赠送笔数
        /// </summary>
        public int giveCount { get; set; }
        /// <summary>
        /// 退货额
        /// </summary>
        public decimal returnAmount { get; set; }
        /// <summary>
        /// 退货笔数
        /// </summary>
        public int returnCount { get; set; }
        /// <summary>
        /// 返券金额
        /// </summary>
        public decimal freeSheetAmount { get; set; }
        /// <summary>
        /// 返券笔数
        /// </summary>
        public int freeSheetCount { get; set; }
        /// <summary>
        /// 优惠金额
        /// </summary>
        public decimal discountAmount { get; set; }
        /// <summary>
        /// 优惠笔数
        /// </summary>
        public int discountCount { get; set; }
        /// <summary>
        /// 商品优惠
        /// </summary>
        public decimal discountProductAmount { get; set; }
        /// <summary>
        /// 商品优惠笔数
        /// </summary>
        public int discountProductCount { get; set; }
        /// <summary>
        /// 整单优惠
        /// </summary>
        public decimal discountOrderAmount { get; set; }
        /// <summary>
        /// 整单优惠笔数
        /// </summary>
        public int discountOrderCount { get; set; }
        /// <summary>
        /// 会员券
        /// </summary>
        public decimal memberAmount { get; set; }
        /// <summary>
        /// 会员券笔数
        /// </summary>
        public int memberCount { get; set; }
        /// <summary>
        /// 用户余额抵扣金额（会员余额抵扣）
        /// </summary>
        public decimal MemberBalanceAmount { get; set; }
        /// <summary>
        /// 余额抵扣笔数
        /// </summary>
        public int MemberBalanceCount { get; set; }
        /// <summary>
        /// 积分抵扣
        /// </summary>
        public decimal IntegralDeductionAmount { get; set; }
        /// <summary>
        /// 积分抵扣笔数
        /// </summary>
        public int IntegralDeductionNum { get; set; }
        /// <summary>
        ///  扫码购金额(扫码购)
        /// </summary>
        public decimal shoppingCarAmount { get; set; }
        /// <summary>
        /// 扫码购笔数
        /// </summary>
        public int shoppingCarCount { get; set; }
        /// <summary>
        /// 会员应收(应收款)
        /// </summary>
        public decimal receivablesAmount { get; set; }
        /// <summary>
        /// 会员应收总额笔数
        /// </summary>
        public int receivablesCount { get; set; }
        /// <summary>
        /// 无金额笔数
        /// </summary>
        public int noMoneyNum { get; set; }
        /// <summary>
        /// 会员应退（退货应退）
        /// </summary>
        public decimal returnablesAmount { get; set; }
        /// <summary>
        /// 会员应退笔数
        /// </summary>
        public int returnablesCount { get; set; }
        /// <summary>
        /// 备注
        /// </summary>
        public string remark { get; set; }
        /// <summary>
        /// 卡口ID  卡口区分编号
        /// </summary>
        public string kid { get; set; }
        /// <summary>
        /// 公司id
        /// </summary>
        public string companyId { get; set; }
        /// <summary>
        /// 创建人姓名
        /// </summary>
        public string createName { get; set; }
        /// <summary>
        /// 创建时间
        /// </summary>
        public string createTime { get; set; }
        /// <summary>
        /// 创建uid
        /// </summary>
        public string createUid { get; set; }
        /// <summary>
        /// 修改人时间
        /// </summary>
        public string updateTime { get; set; }
        /// <summary>
        /// 修改人uid
        /// </summary>
        public string updateUid { get; set; }
        /// <summary>
        /// 主键
        /// </summary>
        public string id { get; set; }
    }
}
