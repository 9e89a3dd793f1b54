/*
 * A user account model plus one sample user, whose head image is looked up among the application's
 * resources.
 */
using System.Windows;
using System.Windows.Media;

namespace Raldalin.RetailPos.Common
{
    /// <summary>
    /// 账户数据模型
    /// </summary>
    public class UserModel
    {
        /// <summary>
        /// 电话号码
        /// </summary>
        public string Tel { get; set; }
        /// <summary>
        /// 工作者身份
        /// </summary>
        public string Identity { get; set; }
        /// <summary>
        /// 圆形头像图片源
        /// </summary>
        public ImageSource HeadImage { get; set; }
    }
    /// <summary>
    /// 用户测试数据
    /// </summary>
    public class UserDatas
    {
        /// <summary>
        /// This static initializer runs when UserDatas is first touched, so Application.Current
        /// must exist by then. FindResource throws if the resource key is missing.
        /// </summary>
        public static UserModel User1 = new UserModel
        {
            Tel = "13900000000",
            Identity = "店长",
            HeadImage = Application.Current.FindResource("Images.Demo.User.Head1") as ImageSource
        };
    }
}
