/*
 * Parses a paged member list in two stages. MemberListResponseModel turns its data into a
 * MemberListHeadResponseModel, which carries page, pageSize, totalCount and pageCount from the
 * base header. That header's ListMember then turns its own inner data into member rows through
 * Formater.GetJsonArrayString. Each stage re-parses on every read and falls back to an empty
 * object or list on null. Member rows use DateTime? and decimal fields, so those JSON values must
 * convert to these types or the parse throws.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace Raldalin.RetailPos.Common.Response
{
    /// <summary>
    /// 会员列表响应
    /// </summary>
    public class MemberListResponseModel:BaseResponseModel
    {
        //会员列表
        public MemberListHeadResponseModel DataInfo
        {
            get
            {
                MemberListHeadResponseModel data_Info = new MemberListHeadResponseModel();

                // Null data gives a header whose page, pageSize, totalCount and pageCount are all
                // zero and whose ListMember is empty.
                if (data == null)
                    return data_Info;
                return JsonConvert.DeserializeObject<MemberListHeadResponseModel>(data.ToString());
            }
        }
    }
    public class MemberListHeadResponseModel : BaseHeadResponseModel
    {
        /// <summary>
        /// 会员list
        /// </summary>
        public List<MemberListDataResponseModel> ListMember
        {
            get
            {
                List<MemberListDataResponseModel> modelData = new List<MemberListDataResponseModel>();

                // Null inner data yields an empty list, so a response without rows still gives a
                // list to iterate.
                if (data == null)
                    return modelData;
                string jsonArrayStr = Formater.GetJsonArrayString(data);
                return JsonConvert.DeserializeObject<List<MemberListDataResponseModel>>(jsonArrayStr);
            }
        }
    }
    /// <summary>
    /// One member row; usableBalance is a non-nullable decimal, so the JSON must give a number or a
    /// numeric string for it.
    /// </summary>
    public class MemberListDataResponseModel
    {
        /// <summary>
        /// 会员uid
        /// </summary>
        public string uid { get; set; }
        /// <summary>
        /// 会员编码
        /// </summary>
        public string memberNo { get; set; }
        /// <summary>
        /// 真实姓名
        /// </summary>
        public string realName { get; set; }
        /// <summary>
        /// 手机号
        /// </summary>
        public string mobilePhone { get; set; }
        /// <summary>
        /// 头像
        /// </summary>
        public string avatarUrl { get; set; }
        /// <summary>
        /// 注册时间
        /// </summary>
        public DateTime? registerTime { get; set; }
        /// <summary>
        /// 最后消费时间
        /// </summary>
        public DateTime? lastConsumptionTime { get; set; }
        /// <summary>
        /// 账户余额
        /// </summary>
        public decimal usableBalance { get; set; }
        /// <summary>
        /// 可用积分
        /// </summary>
        public string usableIntegral { get; set; }
        /// <summary>
        /// 会员卡数量
        /// </summary>
        public string shipCardCount { get; set; }
        /// <summary>
        /// 等级Id
        /// </summary>
        public string memberLevelId { get; set; }
        /// <summary>
        /// 等级明草
        /// </summary>
        public string memberLevelName { get; set; }
        public string kid { get; set; }
        public string companyId { get; set; }
        /// <summary>
        /// Unlike the string bookkeeping fields around them, the two times are nullable DateTime: a
        /// JSON null maps to null, and any other value must parse as a date.
        /// </summary>
        public DateTime? createTime { get; set; }
        public string createUid { get; set; }
        public DateTime? updateTime { get; set; }
        public string updateUid { get; set; }
        public string id { get; set; }

    }
}
