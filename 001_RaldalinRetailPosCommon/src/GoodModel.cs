using System;
using System.Windows.Media;

namespace Raldalin.RetailPos.Common
{
    /// <summary>
    /// 商品数据模型
    /// </summary>
    public class GoodModel : ICloneable
    {
        /// <summary>
        /// 商品名称
        /// </summary>
        public string GoodName { get; set; }
        /// <summary>
        /// 商品编码
        /// </summary>
        public string GoodCode { get; set; }
        /// <summary>
        /// 简拼
        /// </summary>
        public string AssistCode { get; set; }
        /// <summary>
        /// 单价
        /// </summary>
        public decimal UnitPrice { get; set; }
        /// <summary>
        /// 原价
        /// </summary>
        public decimal OriginalPrice { get; set; }
        /// <summary>
        /// 图片源
        /// </summary>
        public ImageSource GoodImage { get; set; }
        /// <summary>
        /// 是否计重商品
        /// </summary>
        public bool IsWeight { get; set; }
        /// <summary>
        /// 是否促销中商品
        /// </summary>
        public bool IsDiscount { get; set; }
        /// <summary>
        /// 是否买赠中商品
        /// </summary>
        public bool IsGift { get; set; }
        /// <summary>
        /// 品牌
        /// </summary>
        public string Brand { get; set; }
        /// <summary>
        /// 品类
        /// </summary>
        public string Catalog { get; set; }
        /// <summary>
        /// 重量
        /// </summary>
        public string Weight { get; set; }
        /// <summary>
        /// 库存
        /// </summary>
        public int Store { get; set; }
        /// <summary>
        /// 规格单位
        /// </summary>
        public string Unit { get; set; }
        object ICloneable.Clone()
        {
            return this.Clone();
        }
        /// <summary>
        /// 克隆对象
        /// </summary>
        /// <returns></returns>
        public GoodModel Clone()
        {
            // A shallow copy: GoodImage still points to the same ImageSource, while the value
            // fields and strings are independent.
            return MemberwiseClone() as GoodModel;
        }
    }
}
