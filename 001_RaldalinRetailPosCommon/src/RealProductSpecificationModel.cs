namespace Raldalin.RetailPos.Common
{
    /// <summary>
    /// 商品包装规格
    /// </summary>
    public class RealProductSpecificationModel : BaseModel
    {
    }
}
