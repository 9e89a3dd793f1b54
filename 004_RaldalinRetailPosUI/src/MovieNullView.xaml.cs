/*
 * Placeholder view for the blank movie area: GetViews pairs MovieBlankLayout in MovieRegion with
 * this view in that layout's MovieBlankContent region.
 */
using Raldalin.RetailPos.Interface;
using System.Windows;
using System.Windows.Controls;

namespace Raldalin.RetailPos.UI
{
    public partial class MovieNullView : UserControl
    {
        #region 构造函数

        public MovieNullView()
        {
            InitializeComponent();
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// 获取该页对应的Region名称
        /// </summary>
        /// <returns></returns>
        public static object[] GetViews()
        {
            return new object[]
                         {
                             new RegionView<MovieBlankLayout>("MovieRegion", "MovieBlankLayout"),
                             CurrentView()
                         };
        }

        /// <summary>
        /// 当前空白View名称
        /// </summary>
        /// <returns></returns>
        public static object CurrentView()
        {
            // Unlike the stack-frame lookup in other views, the view name here is a fixed string,
            // so the result does not depend on the caller.
            return new RegionView<MovieNullView>("MovieBlankContent", "MovieNullView");
        }
        #endregion
    }
}
