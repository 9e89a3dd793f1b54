namespace Raldalin.RetailPos.Common.Enums
{
    /// <summary>
    /// Kinds of notice. Values are implicit (0 and 1), so order matters.
    /// </summary>
    public enum NoticeType
    {
        Succeed,
        Caution
    }
}
