using Newtonsoft.Json;

namespace Raldalin.RetailPos.Common.Response
{
    /// <summary>
    /// Store details sent inside the login reply. Every field is a raw string, including state and
    /// the type codes.
    /// </summary>
    public class LoginStoreResponseModel
    {
        /// <summary>
        /// Opening time of the store, as sent.
        /// </summary>
        public string startTime { get; set; }
        /// <summary>
        /// 营业结束时间
        /// </summary>
        public string endTime { get; set; }
        /// <summary>
        /// 店铺认证状态（0-未开启认证 1-待提交认证 2-审核中 3-审核拒绝 4-已认证）
        /// </summary>
        public string authenticationState { get; set; }
        /// <summary>
        /// 门店电话
        /// </summary>
        public string storeTel { get; set; }
        /// <summary>
        /// 交易圈
        /// </summary>
        public string tradingAreaId { get; set; }
        /// <summary>
        /// 纬度
        /// </summary>
        public string latitude { get; set; }
        /// <summary>
        /// 支付门店ID
        /// </summary>
        public string payStoreId { get; set; }
        /// <summary>
        /// 认证检查码(认证成功后的认证码)
        /// </summary>
        public string checkKey { get; set; }
        /// <summary>
        /// 门店类型描述
        /// </summary>
        public string typeName { get; set; }

        /// <summary>
        /// 门店状态描述
        /// </summary>
        public string stateName { get; set; }
        /// <summary>
        /// 门店类型（1-直营 2-加盟）
        /// </summary>
        public string type { get; set; }
        /// <summary>
        /// 备注
        /// </summary>
        public string remark { get; set; }



        /// <summary>
        /// Carried as sent. No shown code reads it.
        /// </summary>
        public string franchiseLevelId { get; set; }
        /// <summary>
        /// 门店名称
        /// </summary>
        public string storeName { get; set; }
        /// <summary>
        /// 状态(1-启用 0-禁用)
        /// </summary>
        public string state { get; set; }
        /// <summary>
        /// 省
        /// </summary>
        public string province { get; set; }
        /// <summary>
        /// 省ID
        /// </summary>
        public string provinceId { get; set; }

        /// <summary>
        /// 城市
        /// </summary>
        public string city { get; set; }
        /// <summary>
        /// 城市
        /// </summary>
        public string cityId { get; set; }
        /// <summary>
        /// 地区
        /// </summary>
        public string area { get; set; }
        /// <summary>
        /// 地区
        /// </summary>
        public string areaId { get; set; }
        /// <summary>
        /// 地区
        /// </summary>
        public string address { get; set; }
        /// <summary>
        /// 隶属区域ID
        /// </summary>
        public string subjectionAreaId { get; set; }
        /// <summary>
        /// 类目权限
        /// </summary>
        public string categoryIds { get; set; }
        /// <summary>
        /// 配送中心集合（中间以逗号隔开 组合的配送中心ID）
        /// </summary>
        public string distributionCenters { get; set; }
        
        /// <summary>
        /// uid
        /// </summary>
        public string id { get; set; }
    }


    /// <summary>
    /// Login reply for the signed-in user. The store details stay untyped in store until StoreInfo
    /// is read.
    /// </summary>
    public class LoginDataResponseModel
    { 
        /// <summary>
        /// 门店名称是否过期1是0否
        /// </summary>
        public string isStoreNameExpire { get; set; }
        /// <summary>
        /// 邮箱
        /// </summary>
        public string email { get; set; }
        /// <summary>
        /// 企业名称
        /// </summary>
        public string companyName { get; set; }
        /// <summary>
        /// 设备号
        /// </summary>
        public string machineNo { get; set; }
        /// <summary>
        /// 机器类型
        /// </summary>
        public string machineType { get; set; }
        /// <summary>
        /// 语言
        /// </summary>
        public string language { get; set; }
      
        /// <summary>
        /// 客户用户ID
        /// </summary>
        public string customerUserId { get; set; }
        /// <summary>
        /// 客户用户名
        /// </summary>
        public string customerUserName { get; set; }
        /// <summary>
        /// 手机号码
        /// </summary>
        public string customerMobile { get; set; }
       
        /// <summary>
        /// payStoreId
        /// </summary>
        public string payStoreId { get; set; }
        /// <summary>
        /// 姓名
        /// </summary>
        public string userName { get; set; }
        /// <summary>
        /// 账号
        /// </summary>
        public string account { get; set; }
        /// <summary>
        /// 手机号码
        /// </summary>
        public string mobile { get; set; }
        /// <summary>
        /// 部门ID
        /// </summary>
        public string departmentId { get; set; }
        /// <summary>
        /// 角色集合
        /// </summary>
        public string roleIds { get; set; }
        /// <summary>
        /// 员工角色附表（{商户ID:[角色ID...]}）
        /// </summary>
        public string roleAttachs { get; set; }
        /// <summary>
        /// 门店角色集合
        /// </summary>
        public string storeRoleIds { get; set; }
        /// <summary>
        /// 可登录门店集合
        /// </summary>
        public string storeLoginIds { get; set; }
        /// <summary>
        /// 可管理门店Uuid集合
        /// </summary>
        public string storeDataIds { get; set; }
        /// <summary>
        /// 上次登录时间
        /// </summary>
        public string lastLoginTime { get; set; }
        /// <summary>
        /// 登录总次数
        /// </summary>
        public string loginCount { get; set; }
        /// <summary>
        /// 类型
        /// </summary>
        public string type { get; set; }
        /// <summary>
        /// 类型
        /// </summary>
        public string typeName { get; set; }
        /// <summary>
        /// 状态
        /// </summary>
        public string state { get; set; }
        /// <summary>
        /// 职位
        /// </summary>
        public string position { get; set; }
        /// <summary>
        /// uid
        /// </summary>
        public string uid { get; set; }

        /// <summary>
        /// 公司ID
        /// </summary>
        public string companyId { get; set; }
        /// <summary>
        /// 创建时间
        /// </summary>
        public string createTime { get; set; }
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
        /// Record id of the user row.
        /// </summary>
        public string id { get; set; }
        /// <summary>
        /// 档口集合
        /// </summary>
        public object store { get; set; }


        /// <summary>
        /// 档口集合
        /// </summary>
        public LoginStoreResponseModel StoreInfo
        {
            // Parsed again on every read, so callers should keep the result in a local.
            get
            {
                // Unlike the list properties in these models, a missing store gives null here, so
                // callers must check for null before use.
                if (store == null)
                {
                    
                    return null;
                }
                else
                {
                    
                    // store.ToString() must give JSON object text for this to succeed.
                    return JsonConvert.DeserializeObject<LoginStoreResponseModel>(store.ToString());
                }
            }
        }

    }
}
