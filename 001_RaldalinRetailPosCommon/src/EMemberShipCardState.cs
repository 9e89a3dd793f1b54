/*
 * Lists membership card states numbered from 1, so 0 names no state.
 */
namespace Raldalin.RetailPos.Common
{
    public enum EMemberShipCardState
    {
        Normal=1,
        Stop=2,
        Invalid=3,
    }
}
