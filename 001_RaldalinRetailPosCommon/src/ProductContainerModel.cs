using System;

namespace Raldalin.RetailPos.Common
{
    /// <summary>
    /// 销售货位
    /// </summary>
    public class ProductContainerModel
    {
        /// <summary>
        /// ID
        /// </summary>
        public long Id { get; set; }

        /// <summary>
        /// 门店编号
        /// </summary>
        public long StoreId { get; set; }

        /// <summary>
        /// 销售货位号
        /// </summary>
        public string ContainerNo { get; set; }

        /// <summary>
        /// 商品数量
        /// </summary>
        public int ProductNum { get; set; }

        /// <summary>
        /// 修改时间
        /// </summary>
        public DateTime? UpdateTime { get; set; }

        /// <summary>
        /// 修改人名称
        /// </summary>
        public string UserName { get; set; }
    }
}
