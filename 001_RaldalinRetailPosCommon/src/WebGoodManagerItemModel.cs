using System;
using System.Windows.Controls;

namespace Raldalin.RetailPos.Common
{
    /// <summary>
    /// 商品管理子项
    /// </summary>
    public class WebGoodManagerItemModel
    {
        /// <summary>
        /// 商品模型实例
        /// </summary>
        public GoodModel ModelGood { get; set; }

        /// <summary>
        /// 状态
        /// </summary>
        public string Status { get; set; }

        /// <summary>
        /// 所属类目
        /// </summary>
        public string Classify { get; set; }

        /// <summary>
        /// 货架
        /// </summary>
        public string Seat { get; set; }

        /// <summary>
        /// 更新时间
        /// </summary>
        public DateTime UpdateTime { get; set; }

        /// <summary>
        /// 零售价
        /// </summary>
        public decimal RetailPrice { get; set; }

        /// <summary>
        /// 促销价
        /// </summary>
        public decimal PromotePrice { get; set; }

        /// <summary>
        /// 批发价
        /// </summary>
        public decimal WholesalePrice { get; set; }

        /// <summary>
        /// 成本价
        /// </summary>
        public decimal CostPrice { get; set; }

        /// <summary>
        /// 商品浏览量
        /// </summary>
        public int ViewQty { get; set; }


    }
}
