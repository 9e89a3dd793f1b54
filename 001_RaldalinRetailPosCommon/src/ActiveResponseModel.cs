using System;

namespace Raldalin.RetailPos.Common
{
    #region 当前登录账户模型
    /// <summary>
    /// 账户类
    /// </summary>
    public class ActiveResponseModel : BaseModel
    {
        /// <summary>
        /// 设备激活编码
        /// </summary>        
        public string PosNo { get; set; }
        /// <summary>
        /// 设备的编码
        /// </summary>        
        public string RegisterNo { get; set; }
        /// <summary>
        /// 设备的序列号
        /// </summary>        
        public string DeviceNo { get; set; }
        /// <summary>
        /// 激活码状态
        /// </summary>   
        public EStoresRegisterState State { get; set; }
        /// <summary>
        /// 设备类型
        /// </summary>  
        public EMachineType DeviceType { get; set; } = EMachineType.PC;
        /// <summary>
        /// 备注
        /// </summary>        
        public string Remark { get; set; }

        /// <summary>
        /// 激活时间
        /// </summary>        
        public DateTime? ActivateTime { get; set; }
        /// <summary>
        /// 门店ID
        /// </summary>        
        public long StoreId { get; set; }

        /// <summary>
        /// 设备类型
        /// </summary>        
        public string DeviceTypeName { get; set; }

        /// <summary>
        /// 激活码状态
        /// </summary>        
        public string StateName { get; set; }


       
    }
    #endregion
}
