using System;
using System.Linq;
using Raldalin.RetailPos.Common;
using Raldalin.RetailPos.Common.Request;
using Raldalin.RetailPos.Common.Response;

namespace Raldalin.RetailPos.Interface
{
    /// <summary>
    /// 账号服务
    /// The staff accounts of the logged-in store: a page of them, a new one, a changed one. Failures,
    /// exceptions included, come back as a failed result with the message.
    /// </summary>
    public class AccountService : IAccountService
    {
        /// <summary>
        /// The account picked in the list, which the edit page shows and changes.
        /// </summary>
        public UsersInfo CurrentUsersInfo { get; set; }

        /// <summary>
        /// 账号分页列表 (page from 1, the page size UserQueryRequestModel gives)
        /// </summary>
        public OperateResult<PageInfoResponseModel<UsersInfo>> GetUsersPage(int page)
        {
            try
            {
                var request = new UserQueryRequestModel { Page = page };
                var dic = request.ToDictionary().ToDictionary(k => k.Key, k => k.Value == null ? "" : k.Value.ToString());
                return new POSRestClient().Get<PageInfoResponseModel<UsersInfo>>(UrlHelper.UrlUserPager, dic);
            }
            catch (Exception ex)
            {
                return OperateResult<PageInfoResponseModel<UsersInfo>>.Fail(ex.Message);
            }
        }

        /// <summary>
        /// 新增账号
        /// </summary>
        public OperateResult<UsersInfo> CreateUserInfo(UsersInfo info)
        {
            try
            {
                return new POSRestClient().Post<UsersInfo, UsersInfo>(UrlHelper.UrlUserCreate, info);
            }
            catch (Exception ex)
            {
                return OperateResult<UsersInfo>.Fail(ex.Message);
            }
        }

        /// <summary>
        /// 修改账号
        /// </summary>
        public OperateResult<UsersInfo> UpdateUserInfo(UsersInfo model)
        {
            try
            {
                return new POSRestClient().Post<UsersInfo, UsersInfo>(UrlHelper.UrlUserUpdate, model);
            }
            catch (Exception ex)
            {
                return OperateResult<UsersInfo>.Fail(ex.Message);
            }
        }
    }
}
