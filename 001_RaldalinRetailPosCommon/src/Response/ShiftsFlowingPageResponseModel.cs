using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Collections.Generic;

namespace Raldalin.RetailPos.Common.Response
{
    /// <summary>
    /// One row of a shift takings page, filled by Json.NET from the server reply. Money totals are
    /// decimal and default to zero, while most counts stay as strings, so they are shown as sent
    /// and are not summed here.
    /// </summary>
    public class ShiftsFlowingPageDataResponseModel
    {
        /// <summary>
        /// 门店ID
        /// </summary>
        public string storeId { get; set; }
        /// <summary>
        /// 门店名称
        /// </summary>
        public string storeName { get; set; }
        /// <summary>
        /// 班次流水号
        /// </summary>
        public string shiftsFlowingNo { get; set; }
        /// <summary>
        /// 班次ID
        /// </summary>
        public string shiftsId { get; set; }
        /// <summary>
        /// 班次类型（1-白班 2-夜班）
        /// </summary>
        public int shiftsTypeId { get; set; } = 0;
        /// <summary>
        /// 班次类型描述
        /// </summary>
        public string shiftsName { get; set; }
        /// <summary>
        /// 状态
        /// </summary>
        public string state { get; set; }
        /// <summary>
        /// 状态描述
        /// </summary>
        public string stateName { get; set; }
        /// <summary>
        /// 首单时间
        /// </summary>
        public string firstOrderTime { get; set; }
        /// <summary>
        /// 末交时间
        /// </summary>
        public string lastOrderTime { get; set; }
        /// <summary>
        /// 交班时间
        /// </summary>
        public string passTime { get; set; }
        /// <summary>
        /// 起始金额
        /// </summary>
        public decimal startAmount { get; set; } = 0;
        /// <summary>
        /// 结束金额
        /// </summary>
        public string endAmount { get; set; }
        /// <summary>
        /// 主营收入金额 （营业金额+收款机）
        /// </summary>
        public decimal businessAmount { get; set; } = 0;
        /// <summary>
        /// 主营收入笔数
        /// </summary>
        public string businessCount { get; set; }
        /// <summary>
        /// 收款金额 （充值金额）
        /// </summary>
        public decimal receiptsAmount { get; set; } = 0;
        /// <summary>
        /// 收款笔数
        /// </summary>
        public string receiptsCount { get; set; }
        /// <summary>
        /// 销售金额
        /// </summary>
        public decimal saleAmount { get; set; } = 0;
        /// <summary>
        /// 销售数量
        /// </summary>
        public string saleCount { get; set; }
        /// <summary>
        /// 实收金额 （现金、银联、支付宝、微信）
        /// </summary>
        public decimal settleAmount { get; set; } = 0;
        /// <summary>
        /// 实收笔数
        /// </summary>
        public string settleCount { get; set; }
        /// <summary>
        /// 积分抵扣金额
        /// </summary>
        public decimal integralDeductionAmount { get; set; } = 0;
        /// <summary>
        /// 积分抵扣笔数
        /// </summary>
        public string integralDeductionNum { get; set; }
        /// <summary>
        /// 抹零金额
        /// </summary>
        public decimal molingAmount { get; set; } = 0;
        /// <summary>
        /// 抹零笔数
        /// </summary>
        public string molingCount { get; set; }
        /// <summary>
        /// 找零金额
        /// </summary>
        public decimal changeAmount { get; set; } = 0;

        /// <summary>
        /// 找零笔数
        /// </summary>
        public string changeCount { get; set; }
        /// <summary>
        /// 会员充值金额
        /// </summary>
        public decimal rechargeAmount { get; set; } = 0;
        /// <summary>
        /// 充值笔数
        /// </summary>
        public string rechargeCount { get; set; }
        /// <summary>
        /// 会员赠送金额
        /// </summary>
        public decimal giveAmount { get; set; } = 0;
        /// <summary>
        /// 会员赠送笔数
        /// </summary>
        public string giveCount { get; set; }
        /// <summary>
        /// 会员退款金额
        /// </summary>
        public decimal returnAmount { get; set; } = 0;
        /// <summary>
        /// 会员退款笔数
        /// </summary>
        public string returnCount { get; set; }
        /// <summary>
        /// 白条金额
        /// </summary>
        public decimal freeSheetAmount { get; set; } = 0;
        /// <summary>
        /// 白条笔数
        /// </summary>
        public string freeSheetCount { get; set; }
        /// <summary>
        /// 挂账金额
        /// </summary>
        public decimal saleReceiptsAmount { get; set; } = 0;
        /// <summary>
        /// 挂账笔数
        /// </summary>
        public string saleReceiptsCount { get; set; }
        /// <summary>
        /// 商品优惠金额
        /// </summary>
        public decimal discountProductAmount { get; set; } = 0;
        /// <summary>
        /// 商品优惠笔数
        /// </summary>
        public string discountProductCount { get; set; }
        /// <summary>
        /// 整单优惠金额
        /// </summary>
        public decimal discountOrderAmount { get; set; } = 0;
        /// <summary>
        /// 整单优惠笔数
        /// </summary>
        public string discountOrderCount { get; set; }
        /// <summary>
        /// 会员优惠金额
        /// </summary>
        public decimal memberAmount { get; set; } = 0;
        /// <summary>
        /// 会员优惠笔数
        /// </summary>
        public string memberCount { get; set; }
        /// <summary>
        /// 应收金额
        /// </summary>
        public decimal receivablesAmount { get; set; } = 0;
        /// <summary>
        /// 应收应退笔数
        /// </summary>
        public string receivablesCount { get; set; }
        /// <summary>
        /// 应退金额
        /// </summary>
        public decimal returnablesAmount { get; set; } = 0;
        /// <summary>
        /// 应退应退笔数
        /// </summary>
        public string returnablesCount { get; set; }
        /// <summary>
        /// 备注
        /// </summary>
        public string remark { get; set; }
        /// <summary>
        /// Carried as sent and not read by any shown code.
        /// </summary>
        public string kid { get; set; }
        /// <summary>
        /// 公司ID
        /// </summary>
        public string companyId { get; set; }
        /// <summary>
        /// 创建时间
        /// </summary>
        public string createTime { get; set; }
        /// <summary>
        /// 创建人
        /// </summary>
        public string createName { get; set; }
        /// <summary>
        /// 创建人Uid
        /// </summary>
        public string createUid { get; set; }
        /// <summary>
        /// 更新时间
        /// </summary>
        public string updateTime { get; set; }
        /// <summary>
        /// 更新人Uid
        /// </summary>
        public string updateUid { get; set; }
        /// <summary>
        /// 购物车金额
        /// </summary>
        public decimal shoppingCarAmount { get; set; } = 0;
        /// <summary>
        /// 购物车笔数
        /// </summary>
        public int shoppingCarCount { get; set; } = 0;
        /// <summary>
        /// Kept next to kid and companyId so the row can be matched back to the server record.
        /// </summary>
        public string  id { get; set; }
    }

    /// <summary>
    /// Paging head for shift takings. The rows sit in the inherited data member and are parsed only
    /// when ListShift is read.
    /// </summary>
    public class ShiftsFlowingPageHeadResponseModel : BaseHeadResponseModel
    {
        /// <summary>
        /// Each read parses data again, so callers that loop over it should keep the result in a
        /// local.
        /// </summary>
        public List<ShiftsFlowingPageDataResponseModel> ListShift
        {
            get
            {
                
                List<ShiftsFlowingPageDataResponseModel> list = new List<ShiftsFlowingPageDataResponseModel>();
                // A missing data member gives an empty list rather than null, so screens can bind
                // to the result directly.
                if (data == null) return list;
                // Formater turns data into array text first, so both a JArray and other forms of
                // data can reach the deserializer.
                string jsonStr = Formater.GetJsonArrayString(data);
                // If the text is the JSON literal null, Json.NET returns null here, not the empty
                // list made above.
                list = JsonConvert.DeserializeObject<List<ShiftsFlowingPageDataResponseModel>>(jsonStr);
                return list;
            }
        } 
    }
    /// <summary>
    /// Outer reply for the shift page. Its data holds the head object, which holds the rows in
    /// turn.
    /// </summary>
    public class ShiftsFlowingPageResponseModel : BaseResponseModel
    {
        /// <summary>
        /// Rebuilt from data on every read, so changes made to a returned model are not kept.
        /// </summary>
        public ShiftsFlowingPageHeadResponseModel DataInfo
        {
            get
            {
                ShiftsFlowingPageHeadResponseModel model = new ShiftsFlowingPageHeadResponseModel();
                // Without data an empty head is returned, and its ListShift is then an empty list.
                if (data == null) return model;
                model = JsonConvert.DeserializeObject<ShiftsFlowingPageHeadResponseModel>(data.ToString());
                return model;
            }
        }
    } 
}
