namespace Raldalin.RetailPos.Interface
{
    /// <summary>
    /// 兑零服务
    /// </summary>
    public interface IGiveChangeService
    {
    }
}
