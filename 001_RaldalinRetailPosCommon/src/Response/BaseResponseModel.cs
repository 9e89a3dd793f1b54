using Raldalin.RetailPos.Common;

namespace Raldalin.RetailPos.Common.Response
{
    /// <summary>
    /// 响应模型
    /// </summary>
    public class BaseResponseModel
    {
        /// <summary>
        /// 是否成功
        /// </summary>
        public bool successed { get; set; }
        /// <summary>
        /// 响应码
        /// </summary>
        public string code { get; set; }
        /// <summary>
        /// 响应提示
        /// </summary>
        public string message { get; set; }
        /// <summary>
        /// 响应数据
        /// </summary>
        public object data { get; set; } = null;
    }

}
