namespace Raldalin.RetailPos.Common
{
    /// <summary>
    /// 商品价格属性
    /// </summary>
    public class ProductPropertyValModel : BaseModel
    {
    }
}
