/*
 * Names of the login and pay regions, the same strings that views pass to RegionView.
 */
namespace Raldalin.RetailPos.UI
{
    /// <summary>
    /// 区域名称
    /// </summary>
    public static class Regions
    {
        public const string LoginRegion = "LoginRegion";
        public const string LoginContent = "LoginContent";
        public const string PayRegion = "PayRegion";
        public const string PayContent = "PayContent";
    }
}
