/*
 * Window show commands whose numbers match the Win32 ShowWindow values.
 */
namespace Raldalin.RetailPos.Common.Enums
{
    public enum WindowStatus
    {
        Hide = 0,
        ShowNormal = 1,
        ShowMinimized = 2,
        ShowMaximized = 3,
        /// <summary>
        /// Maximize shares 3 with ShowMaximized, so both names convert to the same value.
        /// </summary>
        Maximize = 3,
        ShowNormalNoActivate = 4,
        Show = 5,
        Minimize = 6,
        ShowMinNoActivate = 7,
        ShowNoActivate = 8,
        Restore = 9,
        ShowDefault = 10,
        ForceMinimized = 11
    }
}
