/*
 * Models the member lookup response. MemberFindByIdResponseModel parses its untyped data into a
 * MemberFindByIdDataResponseModel, which carries two more untyped fields, memberLevel and
 * listVipSign; these are parsed on demand into a level model and a list of sign records. Every
 * getter turns its source back into text with ToString and deserializes that text, so each read
 * builds new objects, and edits to a returned object are not kept. Reading
 * DataInfo.MemberLevelInfo therefore parses twice. At every level, a null source yields an empty
 * object or an empty list instead of null.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace Raldalin.RetailPos.Common.Response
{
    /// <summary>
    /// Member detail record; most values, including balances, totals and counts, arrive as strings
    /// and are not parsed into numbers.
    /// </summary>
    public class MemberFindByIdDataResponseModel
    {
        /// <summary>
        /// 头像地址
        /// </summary>
        public string avatarUrl { get; set; }
        /// <summary>
        /// 会员等级ID
        /// </summary>
        public string memberLevelId { get; set; }
        /// <summary>
        /// 会员等级
        /// </summary>
        public string memberLevelTitle { get; set; }
        /// <summary>
        /// 会员名称
        /// </summary>
        public string realName { get; set; }
        /// <summary>
        /// 会员编码
        /// </summary>
        public string memberNo { get; set; }
        /// <summary>
        /// 注册门店
        /// </summary>
        public string storeName { get; set; }
        /// <summary>
        /// 手机号
        /// </summary>
        public string mobilePhone { get; set; }
        /// <summary>
        /// /性别
        /// </summary>
        public string sex { get; set; }
        /// <summary>
        /// 身份证号
        /// </summary>
        public string idNumber { get; set; }
        /// <summary>
        /// Raw birthday text as received; birthDate derives a date-only form from it.
        /// </summary>
        public string birthday { get; set; }

        public string birthDate
        {
            get
            {
                // A null birthday gives an empty string, so callers always get a string back.
                if (birthday == null) return "";
                // Only the first ten characters are kept, e.g. "1990-05-17 00:00:00" gives
                // "1990-05-17".
                if (birthday.Length >= 10)
                {
                    return birthday.Substring(0, 10);
                }
                // Text shorter than ten characters, such as "1990-5-7" with eight, is dropped and
                // gives an empty string.
                return "";
            }
        }
        /// <summary>
        /// 省ID
        /// </summary>
        public string provinceId { get; set; }
        /// <summary>
        /// 省份
        /// </summary>
        public string provinceName { get; set; }
        /// <summary>
        /// 城市ID
        /// </summary>
        public string cityId { get; set; }
        /// <summary>
        /// 城市
        /// </summary>
        public string cityName { get; set; }
        /// <summary>
        /// 区县ID
        /// </summary>
        public string areaId { get; set; }
        /// <summary>
        /// 区县
        /// </summary>
        public string areaName { get; set; }
        /// <summary>
        /// 地址
        /// </summary>
        public string address { get; set; }
        /// <summary>
        /// 账户余额
        /// </summary>
        public string usableBalance { get; set; }
        /// <summary>
        /// 可用积分
        /// </summary>
        public string usableIntegral { get; set; }
        /// <summary>
        /// 储值累计
        /// </summary>
        public string rechargeTotal { get; set; }
        /// <summary>
        /// 积分累计
        /// </summary>
        public string integralTotal { get; set; }
        /// <summary>
        /// 消费累计
        /// </summary>
        public string consumeTotal { get; set; }
        /// <summary>
        /// 最后消费时间
        /// </summary>
        public string lastConsumptionTime { get; set; }
        /// <summary>
        /// 来源途径
        /// </summary>
        public string sourceCode { get; set; }
        /// <summary>
        /// 来源途径标题
        /// </summary>
        public string sourceCodeTitle { get; set; }
        /// <summary>
        /// 推荐人ID
        /// </summary>
        public string refereeId { get; set; }
        /// <summary>
        /// 推荐人姓名
        /// </summary>
        public string recommenderName { get; set; }
        /// <summary>
        /// 状态
        /// </summary>
        public string state { get; set; }
        /// <summary>
        /// 状态名称
        /// </summary>
        public string stateTitle { get; set; }
        /// <summary>
        /// 卡数量
        /// </summary>
        public string cardCount { get; set; }
        /// <summary>
        /// 优惠券数量
        /// </summary>
        public string couponCount { get; set; }
        /// <summary>
        /// Bookkeeping fields kept as raw strings; times are not parsed into DateTime here.
        /// </summary>
        public string kid { get; set; }
        public string companyId { get; set; }
        public string createTime { get; set; }
        public string createUid { get; set; }
        public string updateTime { get; set; }
        public string updateUid { get; set; }
        public string id { get; set; }
        /// <summary>
        ///会员等级信息 
        /// </summary>
        public object memberLevel { get; set; }

        //会员等级信息
        public MemberLevelResponseModel MemberLevelInfo
        {
            get
            {
                MemberLevelResponseModel memberlevel = new MemberLevelResponseModel();

                // When memberLevel is absent, the getter returns a level model with every field
                // null rather than null.
                if (memberLevel == null)
                    return memberlevel;
                // memberLevel is declared as object, so Newtonsoft fills it with a JSON token;
                // ToString writes that token back to JSON text for the typed parse.
                return JsonConvert.DeserializeObject<MemberLevelResponseModel>(memberLevel.ToString());
            }
        }
        /// <summary>
        /// 标识集
        /// </summary>
        public object listVipSign { get; set; }
        //标识集信息
        public List<MemberFindByIdListVipSignResponseModel> ListVipSignInfo
        {
            get
            {
                List<MemberFindByIdListVipSignResponseModel> listvipsign = new List<MemberFindByIdListVipSignResponseModel>();

                // Missing sign data gives an empty list, so callers can loop without a null check.
                if (listVipSign == null)
                    return listvipsign;
                // The same token round trip as MemberLevelInfo; a JSON object here instead of an
                // array makes the list parse throw.
                return JsonConvert.DeserializeObject<List<MemberFindByIdListVipSignResponseModel>>(listVipSign.ToString());
            }
        }
    }
    /// <summary>
    /// Wraps the lookup envelope; DataInfo is the typed view of the inherited data.
    /// </summary>
    public class MemberFindByIdResponseModel : BaseResponseModel
    {
        //会员信息
        public MemberFindByIdDataResponseModel DataInfo
        {
            get
            {
                MemberFindByIdDataResponseModel data_Info = new MemberFindByIdDataResponseModel();

                // Null data gives a new empty member record, and on that record MemberLevelInfo
                // and ListVipSignInfo return their own empty results.
                if (data == null)
                    return data_Info;
                // Each read re-parses data and returns a separate instance, so hold the result
                // when reading several fields.
                return JsonConvert.DeserializeObject<MemberFindByIdDataResponseModel>(data.ToString());
            }
        }
    }

    //会员标识信息
    public class MemberFindByIdListVipSignResponseModel
    {


        /// <summary>
        /// 标记名
        /// </summary>
        public string signName { get; set; }
        /// <summary>
        /// 标记描述
        /// </summary>
        public string signDescribe { get; set; }
        /// <summary>
        /// Bookkeeping fields of one sign record, all strings.
        /// </summary>
        public string kid { get; set; }
        public string companyId { get; set; }
        public string createTime { get; set; }
        public string createUid { get; set; }
        public string updateTime { get; set; }
        public string updateUid { get; set; }
        public string id { get; set; }

    }
}
