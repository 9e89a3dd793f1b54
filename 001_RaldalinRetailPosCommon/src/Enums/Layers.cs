/*
 * Values run 0 to 6 in declaration order, so reordering renumbers every layer.
 */
namespace Raldalin.RetailPos.Common.Enums
{
    public enum Layers
    {
        Main,
        Login,
        Pay,
        Result,
        Keyboard,
        Notice,
        Movie,
    }
}
