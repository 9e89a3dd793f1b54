using System.Collections.Generic;

namespace Raldalin.RetailPos.Common
{
    /// <summary>
    /// 商品包装规格
    /// </summary>
    public class RealProductSpecificationModel : BaseModel
    {
        /// <summary>
        /// 规格名称（如 颜色、尺码）
        /// </summary>
        public string AnotherName { get; set; }

        /// <summary>
        /// 规格值
        /// </summary>
        public List<RealProductSpecificationValModel> SpecificationVals { get; set; }
    }

    /// <summary>
    /// 商品规格值
    /// </summary>
    public class RealProductSpecificationValModel : BaseModel
    {
        public string Name { get; set; }
    }
}
