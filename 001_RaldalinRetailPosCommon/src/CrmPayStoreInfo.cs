namespace Raldalin.RetailPos.Common
{
    /// <summary>
    /// 收钱吧和crm交互会员信息
    /// </summary>
    public class CrmPayStoreInfo
    {
        /// <summary>
        /// 机具商品牌的商户号
        /// </summary>
        public string MID { get; set; }
        /// <summary>
        /// 机具商品牌的终端号
        /// </summary>
        public string SN { get; set; }
        /// <summary>
        /// 特殊商户终端号
        /// </summary>
        public string PN { get; set; }
        /// <summary>
        ///门店编码
        /// </summary>
        public string SID { get; set; }
        /// <summary>
        /// EquipmentBindingState，绑定设备结果状态  1绑定设备成功 2绑定设备失败 3绑定设备中,待后端异步通知),
        /// </summary>
        public string EquipmentBindingState { get; set; }
        /// <summary>
        /// 门店名称
        /// </summary>
        public string StoreName { get; set; }


        /// <summary>
        /// 设备是否绑定
        /// </summary>
        public bool IsEquipmentBind { get; set; }
        /// <summary>
        /// 电子签名Id
        /// </summary>
        public string SignatureInfoId { get; set; }
        /// <summary>
        /// 第三方服务商商户号
        /// </summary>
        public string ThirdPartyNumber { get; set; }
        /// <summary>
        /// 大飞机构下商户号
        /// </summary>
        public string MchId3 { get; set; }
        /// <summary>
        /// 是否允许使用
        /// </summary>
        public bool IsAllowedUse { get; set; }

        /// <summary>
        /// 消息
        /// </summary>
        public string Message { get; set; }

        /// <summary>
        /// 是否聚合码
        /// </summary>

        public bool IsPolymerization { get; set; } = false;
    }
}
