namespace Raldalin.RetailPos.Style
{
    /// <summary>
    /// Short message shown over a page.
    /// </summary>
    public class Toast
    {
    }

    /// <summary>
    /// Where a toast shows.
    /// </summary>
    public enum ToastPosition
    {
    }
}
