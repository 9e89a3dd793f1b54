using Raldalin.RetailPos.Common;

namespace Raldalin.RetailPos.Interface
{
    /// <summary>
    /// 本机注册服务
    /// </summary>
    public interface IActiveService
    {
        /// <summary>
        /// 本机是否已注册
        /// </summary>
        bool CheckActiveState();
        /// <summary>
        /// 本机注册信息
        /// </summary>
        ActiveResponseModel GetActiveInfo();
        /// <summary>
        /// 注册本机
        /// </summary>
        OperateResult<ActiveResponseModel> SoftActive(string ActiveCode);
    }
}
