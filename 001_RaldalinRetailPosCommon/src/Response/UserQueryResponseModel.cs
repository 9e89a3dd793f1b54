using System.Collections.Generic;
using Newtonsoft.Json;

namespace Raldalin.RetailPos.Common.Response
{
    /// <summary>
    /// Paged staff-account reply; the page fields come from the base head model and the rows sit in
    /// data.
    /// </summary>
    public class UserQueryResponseHeadModel : BaseHeadResponseModel
    {
        //获取账户信息列表
        public List<UsersInfo> ListUsers
        {
            // Deserializes again on every read, so callers should keep the result rather than
            // reading the property in a loop.
            get {
                List<UsersInfo> listUsers = new List<UsersInfo>();
                // A missing data area yields an empty list, not null, so callers can enumerate
                // without a null check.
                if (data == null) return  listUsers;
                // The rows go through Formater.GetJsonArrayString before deserializing, unlike the
                // models that call data.ToString() directly.
                string jsonArrayStr = Formater.GetJsonArrayString(data);
                // A JSON null here would give null despite the empty-list guard above.
                return JsonConvert.DeserializeObject<List<UsersInfo>>(jsonArrayStr);
            }
        }
    }
    /// <summary>
    /// 账户信息
    /// </summary>
    public class UsersInfo
    {
        /// <summary>
        /// 登录名
        /// </summary>
        public string userName { get; set; }
        /// <summary>
        /// 手机掩码
        /// </summary>
        public string mobile { get; set; }
        /// <summary>
        /// 部门
        /// </summary>
        public string departmentId { get; set; }
        /// <summary>
        /// 部门ID路径
        /// </summary>
        public string departmentIdPath { get; set; }
        /// <summary>
        /// 部门名称
        /// </summary>
        public string departmentName { get; set; }
        /// <summary>
        /// 角色
        /// </summary>
        public string roleIds { get; set; }
        /// <summary>
        /// 门店角色
        /// </summary>
        public string storeRoleIds { get; set; }
        /// <summary>
        /// 登录门店
        /// </summary>
        public string storeLoginIds { get; set; }
        /// <summary>
        /// 数据形象
        /// </summary>
        public string storeDataIds { get; set; }
        /// <summary>
        /// 最后登录
        /// </summary>
        public string lastLoginTime { get; set; }
        /// <summary>
        /// 账户类型名称
        /// </summary>
        public string typeName { get; set; }
        /// <summary>
        /// 关联账户
        /// </summary>
        public string account { get; set; } = "0";
        /// <summary>
        /// 登录次数
        /// </summary>
        public string loginCount { get; set; } = "0";
        /// <summary>
        /// 账户类型
        /// </summary>
        public int type { get; set; } = 2;
        /// <summary>
        /// 状态
        /// </summary>
        public int state { get; set; }
        /// <summary>
        /// 职位
        /// </summary>
        public string position { get; set; }
        /// <summary>
        /// 账户编号
        /// </summary>
        public string uid { get; set; }
        /// <summary>
        /// 公司编号
        /// </summary>
        public string companyId { get; set; }
        /// <summary>
        /// Audit fields are kept as raw strings, so no date or number parsing happens during
        /// deserialization.
        /// </summary>
        public string createTime { get; set; }
        public string createUid { get; set; }
        public string updateTime { get; set; }
        public string updateUid { get; set; }
        /// <summary>
        /// Record key as text; compare it as a string, not as a number.
        /// </summary>
        public string id { get; set; }
    }
}
