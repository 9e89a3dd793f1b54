using Raldalin.RetailPos.Common;
using System;

namespace Raldalin.RetailPos.Interface
{
    /// <summary>
    /// 用户服务
    /// The logged-in user's till: the open shift (Users/AppMyHome) and the user, company, status and device it shows.
    /// </summary>
    public class UserService : IUserService
    {
        public UserModel User { get; set; }
        public CompanyModel Company { get; set; }
        public string Status { get; set; }
        public string DevId { get; set; }
        public bool IsOnline { get; set; }
        public bool IsReceiptOn { get; set; }
        public string Schedule { get; set; }

        /// <summary>
        /// The user's open shift and the store's takings today.
        /// </summary>
        public OperateResult<AppMyHomeModel> GetShiftsFlowing()
        {
            try
            {
                return new POSRestClient().Get<AppMyHomeModel>(UrlHelper.UrlAppMyHome);
            }
            catch (Exception ex)
            {
                return OperateResult<AppMyHomeModel>.Fail(ex.Message);
            }
        }
    }
}
