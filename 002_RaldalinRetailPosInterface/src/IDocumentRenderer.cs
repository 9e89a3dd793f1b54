namespace Raldalin.RetailPos.Interface
{
    /// <summary>
    /// 富文本打印渲染
    /// </summary>
    public interface IDocumentRenderer
    {
    }
}
