/*
 * Response envelope whose data field is typed as the paging header model rather than an untyped
 * object.
 */
namespace Raldalin.RetailPos.Common.Response
{
    public class BasePageResponseModel
    {
        //是否成功
        public bool successed { get; set; }
        //响应码
        public string code { get; set; }
        //返回信息
        public string message { get; set; }
        //data数据区
        public BaseHeadResponseModel data { get; set; }
    }
}
