namespace Raldalin.RetailPos.UI
{
    /// <summary>
    /// 列表页刷新标记：a menu page sets it before opening a list page, so the list resets and
    /// queries again; a detail page clears it before going back, so the list keeps its results.
    /// </summary>
    public static class GoHelper
    {
        public static bool IsRefresh { get; private set; } = true;

        public static void SetRefresh(bool value)
        {
            IsRefresh = value;
        }
    }
}
