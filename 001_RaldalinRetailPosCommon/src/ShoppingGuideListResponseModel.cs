using System;

namespace Raldalin.RetailPos.Common
{
    /// <summary>
    /// The class is marked Serializable so that binary or clipboard style serialization can copy
    /// it. Its base class must also be serializable for that to work.
    /// </summary>
    [Serializable]
    public class ShoppingGuideListResponseModel : BaseModel
    {
        /// <summary>
        /// 姓名
        /// </summary>
        public string UserName { get; set; }
        /// <summary>
        /// 账号
        /// </summary>
        public int Account { get; set; }
        /// <summary>
        /// 手机
        /// </summary>
        public string Mobile { get; set; }
        /// <summary>
        /// 部门id
        /// </summary>
        public long DepartmentId { get; set; }
        /// <summary>
        /// 部门全路径
        /// </summary>
        public string DepartmentIdPath { get; set; }
        /// <summary>
        /// 部门名称
        /// </summary>
        public string DepartmentName { get; set; }
        /// <summary>
        /// 角色组
        /// </summary>
        public string RoleIds { get; set; }
        /// <summary>
        /// member_store_login_id中对应节点的roleIds
        /// </summary>
        public string StoreRoleIds { get; set; }
        /// <summary>
        /// 绑定员工登录入口账号
        /// </summary>
        public string StoreLoginIds { get; set; }
        /// <summary>
        /// 绑定服务数据权限归属账号
        /// </summary>
        public string StoreDataIds { get; set; }
        /// <summary>
        /// 最后登录时间
        /// </summary>
        public DateTime? LastLoginTime { get; set; }
        /// <summary>
        /// 登录总次数
        /// </summary>
        public int LoginCount { get; set; }
        /// <summary>
        /// 账户类型
        /// </summary>
        public EUserType Type { get; set; }
        /// <summary>
        /// 账户类型
        /// </summary>
        public string TypeName { get; set; }
        /// <summary>
        /// 状态
        /// </summary>
        public EUserState State { get; set; }
        /// <summary>
        /// 职位
        /// </summary>
        public string Position { get; set; }
        /// <summary>
        /// Uid 识别门店和角色
        /// </summary>
        public long Uid { get; set; }
    
        /// <summary>
        /// 复制一份(挂单时保存)
        /// </summary>
        public ShoppingGuideListResponseModel Clone()
        {
            return (ShoppingGuideListResponseModel)MemberwiseClone();
        }
    }
}
