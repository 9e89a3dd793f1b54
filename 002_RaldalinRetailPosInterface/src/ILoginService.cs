/*
 * Signs a user in and keeps the session's user, token and points settings, remembers the login
 * account, and reads or changes store parameters.
 */
using System.Collections.Generic;
using Raldalin.RetailPos.Common;

namespace Raldalin.RetailPos.Interface
{
    /// <summary>
    /// 登录服务
    /// </summary>
    public interface ILoginService
    {
        LoginResponseModel CurrentLoginUserInfo { get; set; }
        /// <summary>
        /// POSRestClient reads this token afresh for every request and hands it to RestfulClient,
        /// so a new login applies to the next call.
        /// </summary>
        string Token { get; set; }
        AllIntegralSettingResponseModel AllIntegralSetting { get; set; }
        /// <summary>
        /// 用户登录
        /// </summary>
        OperateResult<LoginResponseModel> Login(string user, string password);
        /// <summary>
        /// 记住登录账号
        /// </summary>
        void SaveCacheInfo(string user, string password);
        Common.Xml.XmlCacheInfo GetCacheInfo { get; }
        /// <summary>
        /// 门店参数（如负库存销售）
        /// </summary>
        OperateResult<List<ParametersResponseModel>> GetParameters();
        OperateResult<ParametersResponseModel> UpdateParameters(List<ParametersResponseModel> parameters);
    }
}
