using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;

namespace Raldalin.RetailPos.Common
{
    #region Product menu model

    /// <summary>
    /// 产品菜单选项
    /// </summary>
    public class MenuSubModel
    {
        /// <summary>
        /// 类目
        /// </summary>
        public string Classify { get; set; }

        /// <summary>
        /// 商品
        /// </summary>
        public string Catalog { get; set; }

        /// <summary>
        /// 商品数量
        /// </summary>
        public int Qty { get; set; }

        /// <summary>
        /// 菜单类型
        /// </summary>
        public string CatalogId { get; set; }
    }

    /// <summary>
    /// 产品菜单
    /// </summary>
    public class MenuModel
    {
        /// <summary>
        /// 类目
        /// </summary>
        public string Classify { get; set; }

        /// <summary>
        /// 商品
        /// </summary>
        public string Catalog { get; set; }

        /// <summary>
        /// 商品数量
        /// </summary>
        public int Qty { get; set; }

        /// <summary>
        /// 是否选中
        /// </summary>
        public bool IsShow { get; set; }

        /// <summary>
        /// 图标
        /// </summary>
        public ImageSource Ico { get; set; }

        /// <summary>
        /// 菜单类型
        /// </summary>
        public string CatalogId { get; set; }

        /// <summary>
        /// 商品列表
        /// </summary>
        public List<MenuSubModel> ItemsList { get; set; } = new List<MenuSubModel>();
    }

    #endregion
}
