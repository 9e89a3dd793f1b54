/*
 * Response types for user management. All of them add nothing to their base classes except
 * UserQueryResponseModel, whose DataInfo turns the inherited data member into a
 * UserQueryResponseHeadModel with Json.NET.
 */
using Newtonsoft.Json;

namespace Raldalin.RetailPos.Common.Response
{
    /// <summary>
    /// 新增员工
    /// </summary>
    public class UserCreateResponseModel : UserUpdateResponseModel
    {

    }

    /// <summary>
    /// 重置密码
    /// </summary>
    public class UserPwdResetResponseModel : BaseResponseModel
    {

    }

    /// <summary>
    /// 用户密码修改
    /// </summary>
    public class UserPwdUpdateResponseModel : BaseResponseModel
    {

    }

    /// <summary>
    /// 分页查询员工列表
    /// </summary>
    public class UserQueryResponseModel : BaseResponseModel
    {
        /// <summary>
        /// data为实际返回的数据 
        /// 这样设计是为了扩展 
        /// e.g.:pageIndex、pageSize等分页信息
        /// </summary>
        public UserQueryResponseHeadModel DataInfo
        {
            get
            {
                UserQueryResponseHeadModel dataModel = new UserQueryResponseHeadModel();
                if (data == null) return dataModel;
                // Parses again on every read, so each access returns a new object. A null data
                // yields an empty model rather than null.
                return JsonConvert.DeserializeObject<UserQueryResponseHeadModel>(data.ToString());
            }
        }
    }
}
