using Raldalin.RetailPos.Common;
using System.Collections.Generic;

namespace Raldalin.RetailPos.Interface
{
    /// <summary>
    /// 公共服务
    /// </summary>
    public interface ICommonService
    {
        /// <summary>
        /// 省市区数据
        /// </summary>
        OperateResult<List<AreaDto>> GetAreaData();
    }
}
