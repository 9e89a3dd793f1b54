/*
 * Holds one member level record, every field a string. It is parsed from the nested memberLevel
 * JSON by the member lookup and member update models.
 */
namespace Raldalin.RetailPos.Common.Response
{
    public class MemberLevelResponseModel
    {
        /// <summary>
        /// 等级名称
        /// </summary>
        public string levelName { get; set; }
        /// <summary>
        /// 积分
        /// </summary>
        public string levelScore { get; set; }
        /// <summary>
        /// 等级权益
        /// </summary>
        public string levelEquity { get; set; }
        /// <summary>
        /// 是否更新
        /// </summary>
        public string isUpgrade { get; set; }
        /// <summary>
        /// Title paired with isUpgrade; like every field here, it stays text.
        /// </summary>
        public string upgradeTitle { get; set; }
        /// <summary>
        /// /状态
        /// </summary>
        public string state { get; set; }
        /// <summary>
        /// Display text for state; state itself is also kept as a string, not an enum or number.
        /// </summary>
        public string stateTitle { get; set; }
        public string remark { get; set; }
        /// <summary>
        /// Bookkeeping fields, all strings, so no date or number parsing happens for these.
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
