/*
 * Adds no members; success, code, message and data are inherited as is.
 */
namespace Raldalin.RetailPos.Common.Response
{
    public class SeatDeleteResponseModel : BaseResponseModel
    {
        

    }
}
