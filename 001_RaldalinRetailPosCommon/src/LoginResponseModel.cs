using System.Linq;

namespace Raldalin.RetailPos.Common
{
    /// <summary>
    /// 登录返回值
    /// </summary>
    public class LoginResponseModel : BaseModel
    {
        /// <summary>
        /// 门店信息
        /// </summary>
        public StoresDto Store { get; set; }
        /// <summary>
        /// 门店角色id
        /// </summary>
        public string storeRoleNames { get; set; }
        /// <summary>
        /// 门店授权是否过期
        /// </summary>
        public bool IsStoreNameExpire { get; set; }

        /// <summary>
        /// 角色名称
        /// </summary>
        public string RoleNames { get; set; }

        /// <summary>
        /// 角色名称
        /// </summary>
        public string StoreRoleNames { get; set; }

        /// <summary>
        /// 邮箱
        /// </summary>
        public string Email { get; set; }

        /// <summary>
        /// 微信账户
        /// </summary>
        public string Wechat { get; set; }

        /// <summary>
        /// 头像
        /// </summary>
        public string HeadUrl { get; set; }

        /// <summary>
        /// 昵称
        /// </summary>
        public string Nickname { get; set; }

        /// <summary>
        /// 公司名称
        /// </summary>
        public string CompanyName { get; set; }

        /// <summary>
        /// 设备编号
        /// </summary>
        public string MachineNo { get; set; }

        /// <summary>
        /// 设备类型
        /// </summary>
        public EMachineType MachineType { get; set; }

        /// <summary>
        /// 语言
        /// </summary>
        public string Language { get; set; }

        /// <summary>
        /// qdmp会员账户uid
        /// </summary>
        public long CustomerUserId { get; set; }

        /// <summary>
        /// qdmp会员账户昵称
        /// </summary>
        public string CustomerUserName { get; set; }

        /// <summary>
        /// qdmp会员账户手机号
        /// </summary>
        public string CustomerMobile { get; set; }
        /// <summary>
        /// 收钱吧和crm交互会员信息
        /// </summary>
        public CrmPayStoreInfo PayStoreInfo { get; set; }

        /// <summary>
        /// Token
        /// </summary>
        public string Token { get; set; }
        /// <summary>
        /// 账户名称
        /// </summary>
        public string UserName { get; set; }
        /// <summary>
        /// 账户
        /// </summary>
        public int Account { get; set; }
        /// <summary>
        /// 手机号
        /// </summary>
        public string Mobile { get; set; }
        /// <summary>
        /// 部门Id
        /// </summary>
        public long DepartmentId { get; set; }
        /// <summary>
        /// 部门父级集合
        /// </summary>
        public string DepartmentIdPath { get; set; }
        /// <summary>
        /// 部门名称
        /// </summary>
        public string DepartmentName { get; set; }
        /// <summary>
        /// 角色Ids
        /// </summary>
        public string RoleIds { get; set; }
        /// <summary>
        /// 角色附加信息
        /// </summary>
        public string RoleAttachs { get; set; }
        /// <summary>
        /// 角色附名称
        /// </summary>
        public string RoleAttachsName { get; set; }

        /// <summary>
        /// 门店角色Ids
        /// </summary>
        public string StoreRoleIds { get; set; }

        /// <summary>
        /// 登录门店授权ids
        /// </summary>
        public string StoreLoginIds { get; set; }

        /// <summary>
        /// 门店数据授权ids
        /// </summary>
        public string StoreDataIds { get; set; }

        /// <summary>
        /// 最后登录时间
        /// </summary>
        public System.DateTime? LastLoginTime { get; set; }
        /// <summary>
        /// 登录次数
        /// </summary>
        public int LoginCount { get; set; }
        /// <summary>
        /// 类型
        /// </summary>
        public EUserType Type { get; set; }
        /// <summary>
        /// 类型名称
        /// </summary>
        public string TypeName { get; set; }
        /// <summary>
        /// 状态
        /// </summary>
        public EUserState State { get; set; }
        /// <summary>
        /// 职务
        /// </summary>
        public string Position { get; set; }
        /// <summary>
        /// 用户uid
        /// </summary>
        public long Uid { get; set; }
        /// <summary>
        /// 电子签名
        /// </summary>
        public long SignatureInfoId { get; set; }
        /// <summary>
        ///是否老板账号
        /// </summary>
        public bool IsShopowner
        {
            get
            {
                // A null or empty StoreRoleIds means no store roles, so it is answered before
                // Split runs. The value is recomputed on every read and never cached.
                if (string.IsNullOrEmpty(this.StoreRoleIds))
                {
                    return false;
                }
                // StoreRoleIds is read as a comma-separated list of integer ids, for example
                // "3,1,7". Each segment goes through int.Parse, so an empty segment (such as a
                // trailing comma in "3,1,") or a non-numeric one throws instead of returning
                // false.
                var ids = StoreRoleIds.Split(',').Select(o => int.Parse(o)).ToList();
                // Store role id 1 is the only one that makes this true. Any other set of ids,
                // including a list that merely has 1 as a digit of a larger id such as "10,21",
                // returns false.
                if (ids.Contains(1))
                {
                    return true;
                }
                return false;
            }
        }
    }

    /// <summary>
    /// 门店对象
    /// </summary>
    public class StoresDto : AddStoresDto
    {
        /// <summary>
        /// 营业开始时段
        /// </summary>
        public System.DateTime? StartTime { get; set; }

        /// <summary>
        /// 营业结束时段
        /// </summary>
        public System.DateTime? EndTime { get; set; }

        /// <summary>
        /// 认证状态
        /// </summary>
        public int AuthenticationState { get; set; }

        /// <summary>
        /// 门店联系电话
        /// </summary>
        public string StoreTel { get; set; }

        /// <summary>
        /// 门店交易商圈id
        /// </summary>
        public long TradingAreaId { get; set; }

        /// <summary>
        /// 纬度
        /// </summary>
        public string Latitude { get; set; }

        /// <summary>
        /// 经度
        /// </summary>
        public string Longitude { get; set; }

        /// <summary>
        ///收钱吧门店id
        /// </summary>
        public long? PayStoreId { get; set; }

        /// <summary>
        /// 收钱吧门店名称
        /// </summary>
        public string PayStoreName { get; set; }
        /// <summary>
        /// 门店类型
        /// </summary>
        public string TypeName { get; set; }
        /// <summary>
        /// 门店状态
        /// </summary>
        public string StateName { get; set; }

        /// <summary>
        /// 是否允许销售负库存
        /// </summary>
        public bool IsSaleNegativeStock { get; set; }
        /// <summary>
        /// 加盟商等级名称
        /// </summary>
        public string FranchiseLevelName { get; set; }

        /// <summary>
        /// 配送中心名称
        /// </summary>
        public string DistributionCentersName { get; set; }
        /// <summary>
        /// 管辖区域
        /// </summary>
        public string SubjectionAreaName { get; set; }
    }
    /// <summary>
    /// 门店更新
    /// </summary>
    public class AddStoresDto : UpdateStoresDto
    {
        /// <summary>
        /// 门店类型
        /// </summary>
        public EStoreType? Type { get; set; }

        /// <summary>
        /// 备注
        /// </summary>
        public string Remark { get; set; }

        /// <summary>
        /// 加盟商等级id
        /// </summary>
        public long FranchiseLevelId { get; set; }
    }
    /// <summary>
    /// 门店更新dto
    /// </summary>
    public class UpdateStoresDto : BaseModel
    {
        /// <summary>
        /// 门店名称
        /// </summary>
        public string StoreName { get; set; }

        /// <summary>
        /// 省
        /// </summary>
        public string Province { get; set; }

        /// <summary>
        /// 省id
        /// </summary>
        public long ProvinceId { get; set; }

        /// <summary>
        /// 市
        /// </summary>
        public string City { get; set; }

        /// <summary>
        /// 市id
        /// </summary>
        public long CityId { get; set; }

        /// <summary>
        /// 区域
        /// </summary>
        public string Area { get; set; }

        /// <summary>
        /// 区域id
        /// </summary>
        public long AreaId { get; set; }

        /// <summary>
        /// 详细地址
        /// </summary>
        public string Address { get; set; }

        /// <summary>
        /// 管辖区域id
        /// </summary>
        public long? SubjectionAreaId { get; set; }

        /// <summary>
        /// 门店经营品类主表ids
        /// </summary>
        public string CategoryIds { get; set; }

        /// <summary>
        /// 配送中心
        /// </summary>
        public string DistributionCenters { get; set; }

        /// <summary>
        /// 门店电话
        /// </summary>
        public string StoreTel { get; set; }

        /// <summary>
        /// 门店状态
        /// </summary>
        public EStoreState State { get; set; } = EStoreState.Operations;
    }
}
