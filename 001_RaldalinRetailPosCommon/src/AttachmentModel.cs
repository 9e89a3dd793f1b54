namespace Raldalin.RetailPos.Common
{
    /// <summary>
    /// 商品图片
    /// </summary>
    public class AttachmentModel : BaseModel
    {
    }
}
