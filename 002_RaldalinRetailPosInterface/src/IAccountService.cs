namespace Raldalin.RetailPos.Interface
{
    /// <summary>
    /// 账号服务
    /// </summary>
    public interface IAccountService
    {
    }
}
