using System.Collections.Generic;

namespace Raldalin.RetailPos.Common
{
    /// <summary>
    /// 规格（标题及规格值列表）
    /// </summary>
    public class SpecModel
    {
        /// <summary>
        /// 规格名称
        /// </summary>
        public string Title { get; set; }

        /// <summary>
        /// 规格值列表
        /// </summary>
        public List<SpecInfo> ListInfo { get; set; }
    }
}
