namespace Raldalin.RetailPos.Common
{
    /// <summary>
    /// 获取会员关联的销售列表响应Model
    /// </summary>
    public class GetMemberSaleOrderListResponseModel
    {
    }
}
