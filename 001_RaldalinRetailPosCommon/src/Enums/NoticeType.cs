namespace Raldalin.RetailPos.Common.Enums
{
    /// <summary>
    /// Kinds of notice. Values are implicit (0, 1, 2), so order matters.
    /// </summary>
    public enum NoticeType
    {
        Succeed,
        Caution,
        INFO
    }
}
