/*
 * The staff accounts of the store: a page of them, a new one, a changed one, and the account
 * picked for editing.
 */
using Raldalin.RetailPos.Common;
using Raldalin.RetailPos.Common.Response;

namespace Raldalin.RetailPos.Interface
{
    /// <summary>
    /// 账号服务
    /// </summary>
    public interface IAccountService
    {
        UsersInfo CurrentUsersInfo { get; set; }
        OperateResult<PageInfoResponseModel<UsersInfo>> GetUsersPage(int page);
        OperateResult<UsersInfo> CreateUserInfo(UsersInfo info);
        OperateResult<UsersInfo> UpdateUserInfo(UsersInfo model);
    }
}
