namespace Raldalin.RetailPos.Common
{
    /// <summary>
    /// 组合商品明细
    /// </summary>
    public class ProductGroupDetailModel : BaseModel
    {
    }
}
